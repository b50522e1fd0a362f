// Stand-in for the R2API modding library: called members only.
using System;
using System.Reflection;
using RoR2;
using UnityEngine;

namespace R2API.Utils
{
  public class R2APISubmoduleDependency(string[] submodules) : Attribute { }

  public static class Reflection
  {
    const BindingFlags AnyStatic = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
    public static T GetFieldValue<T>(Type type, string fieldName) => (T)type.GetField(fieldName, AnyStatic).GetValue(null);
    public static void SetFieldValue<T>(Type type, string fieldName, T value) => type.GetField(fieldName, AnyStatic).SetValue(null, value);
  }
}

namespace R2API
{
  public class AssetBundleResourcesProvider(string prefix, AssetBundle bundle) { }

  public static class LoadoutAPI
  {
    public struct SkinDefInfo
    {
      public string Name, NameToken, UnlockableName;
      public Sprite Icon;
      public GameObject RootObject;
      public SkinDef[] BaseSkins;
      public CharacterModel.RendererInfo[] RendererInfos;
      public SkinDef.MeshReplacement[] MeshReplacements;
      public SkinDef.GameObjectActivation[] GameObjectActivations;
      public SkinDef.ProjectileGhostReplacement[] ProjectileGhostReplacements;
      public SkinDef.MinionSkinReplacement[] MinionSkinReplacements;
    }

    /// <summary>
    /// This stub copies only the name, token, icon, base skins, renderer infos and mesh
    /// replacements, while R2API's CreateNewSkinDef also sets the root object and the other
    /// replacement arrays.
    /// </summary>
    public static SkinDef CreateNewSkinDef(SkinDefInfo info) => new()
    {
      name = info.Name, nameToken = info.NameToken, icon = info.Icon,
      baseSkins = info.BaseSkins, rendererInfos = info.RendererInfos, meshReplacements = info.MeshReplacements
    };
  }
}
