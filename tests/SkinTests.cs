/*
 * Runs the host's startup and checks that Henry gains an SSJ3 skin with its own textures, built on
 * the default skin. It also checks that Commando's material stays untextured and that a second
 * plugin component keeps the same asset bundle.
 */
using System.Linq;
using RoR2;
using SSJ3Henry;
using UnityEngine;
using Xunit;

public class SkinTests
{
  [Fact]
  public void SurvivorCatalogInitAddsSsj3SkinToHenry()
  {
    var henry = Host.Start();
    var skins = henry.GetComponentInChildren<ModelSkinController>().skins;
    Assert.Same(skins, BodyCatalog.GetBodySkins(BodyCatalog.FindBodyIndex(henry)));
    // The default skin has no icon, mesh or material, so it yields its token and five spaces.
    Assert.Equal(["HENRY_DEFAULT_SKIN_NAME:     ", "SSJ3: portrait SSJ3Henry mat_MainTex mat_EmissionMap mat_BumpMap"], skins.Select(Host.Describe));
    Assert.Equal([skins[0]], skins[1].baseSkins);
    var commando = Resources.Load<GameObject>("Prefabs/CharacterBodies/CommandoBody").GetComponentInChildren<CharacterModel>();
    Assert.Null(commando.baseRendererInfos[0].defaultMaterial.GetTexture("_MainTex"));

    var bundle = Godzilla.MainAssetBundle;
    new GameObject("again").AddComponent<Godzilla>();
    Assert.Same(bundle, Godzilla.MainAssetBundle);
  }
}
