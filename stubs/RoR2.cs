// Stand-in for the game (RoR2) and its hooks (On.RoR2): called members only.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;

namespace RoR2
{
  public class SkinDef : UnityEngine.Object
  {
    public string nameToken;
    public Sprite icon;
    public SkinDef[] baseSkins;
    public CharacterModel.RendererInfo[] rendererInfos;
    public MeshReplacement[] meshReplacements;

    public struct MeshReplacement { public Mesh mesh; public Renderer renderer; }
    public struct GameObjectActivation { }
    public struct ProjectileGhostReplacement { }
    public struct MinionSkinReplacement { }
  }

  public class ModelSkinController : MonoBehaviour { public SkinDef[] skins; }

  public class CharacterModel : MonoBehaviour
  {
    public RendererInfo[] baseRendererInfos;

    public struct RendererInfo
    {
      public Material defaultMaterial;
      public ShadowCastingMode defaultShadowCastingMode;
      public bool ignoreOverlays;
      public Renderer renderer;
    }
  }

  public static class BodyCatalog
  {
    static GameObject[] bodyPrefabs = [];
    static SkinDef[][] skins;

    public static void SetBodyPrefabs(GameObject[] prefabs)
    {
      bodyPrefabs = prefabs;
      skins = prefabs.Select(prefab => prefab.GetComponentInChildren<ModelSkinController>()?.skins ?? []).ToArray();
    }

    public static GameObject FindBodyPrefab(string name) => bodyPrefabs.FirstOrDefault(prefab => prefab.name == name);
    public static int FindBodyIndex(GameObject prefab) => Array.IndexOf(bodyPrefabs, prefab);
    public static SkinDef[] GetBodySkins(int bodyIndex) => skins[bodyIndex];
  }

  public static class SurvivorCatalog
  {
    /// <summary>
    /// The wrapped original here is an empty delegate, whereas RoR2's SurvivorCatalog.Init builds
    /// the survivor list; the hooks still run around it.
    /// </summary>
    public static void Init() => On.RoR2.SurvivorCatalog.Run(() => { });
  }
}

namespace On.RoR2
{
  public static class SurvivorCatalog
  {
    public delegate void orig_Init();
    public delegate void hook_Init(orig_Init orig);
    public static event hook_Init Init;

    // Each hook wraps those before it.
    internal static void Run(orig_Init original) =>
      (Init?.GetInvocationList() ?? []).Cast<hook_Init>().Aggregate(original, (inner, hook) => () => hook(inner))();
  }
}
