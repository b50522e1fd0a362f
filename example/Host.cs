// The host's part: the game, the mod with RobHenryBody, and the loader.
using System;
using RoR2;
using UnityEngine;

public static class Host
{
  public static GameObject Start()
  {
    var commando = new GameObject("CommandoBody");
    // Commando's one renderer info holds a material with no textures; the test later checks it
    // still has no _MainTex.
    commando.AddComponent<CharacterModel>().baseRendererInfos = [new() { defaultMaterial = new() }];
    Resources.Assets["Prefabs/CharacterBodies/CommandoBody"] = commando;
    var henry = new GameObject("RobHenryBody");
    henry.AddComponent<Renderer>();
    henry.AddComponent<ModelSkinController>().skins = [new() { nameToken = "HENRY_DEFAULT_SKIN_NAME" }];
    // The catalog stores each prefab's skin array here, before the plugin starts and before Init
    // runs.
    BodyCatalog.SetBodyPrefabs([commando, henry]);
    // AddComponent calls the plugin's non-public Awake, if it declares one, before
    // SurvivorCatalog.Init fires the Init hooks.
    new GameObject("BepInEx_Manager").AddComponent<SSJ3Henry.Godzilla>();
    SurvivorCatalog.Init();
    return henry;
  }

  public static string Describe(SkinDef skin)
  {
    var material = skin.rendererInfos?[0].defaultMaterial;
    // Null parts join as empty strings, so a skin with no icon, mesh or material gives its token
    // followed by five spaces.
    return string.Join(" ", skin.nameToken + ":", skin.icon?.name, skin.meshReplacements?[0].mesh.name,
      material?.GetTexture("_MainTex")?.name, material?.GetTexture("_EmTex")?.name, material?.GetTexture("_NormalTex")?.name);
  }

  static void Main()
  {
    foreach (var skin in BodyCatalog.GetBodySkins(BodyCatalog.FindBodyIndex(Start())))
      Console.WriteLine(Describe(skin));
  }
}
