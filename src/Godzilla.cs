/*
 * Adds one extra skin to an existing survivor body. On Awake it loads an asset bundle embedded in
 * the assembly into static fields, then hooks survivor catalog initialization so that AddSkin runs
 * after the original setup. AddSkin copies a Commando body material and gives it textures from the
 * bundle. It then appends a new SkinDef with a bundle mesh to the body's skin controller, and
 * writes the larger array back into the body catalog's private skin table by reflection.
 */
using System;
using BepInEx;
using RoR2;
using UnityEngine;
using System.Reflection;
using R2API.Utils;
using R2API;

namespace SSJ3Henry
{
  [R2APISubmoduleDependency(new string[]
  {
    "PrefabAPI",
    "LoadoutAPI",
    "SurvivorAPI",
    "ResourcesAPI"
  })]

  [BepInDependency("com.bepis.r2api", BepInDependency.DependencyFlags.HardDependency)]

  [BepInPlugin("com.Garterio.SSJ3Henry", "SSJ3Henry", "1.0.0")]

  public class Godzilla : BaseUnityPlugin
  {
        public static AssetBundle MainAssetBundle = null;
        public static AssetBundleResourcesProvider Provider;
        void Awake()
    {
            // The fields are static, so the bundle is loaded only on the first Awake in the
            // process.
            if (MainAssetBundle == null)
            {
                using (var assetStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("SSJ3Henry.ssj3"))
                {
                    MainAssetBundle = AssetBundle.LoadFromStream(assetStream);
                    // Registers the bundle under the "@SSJ3Henry" prefix for ResourcesAPI lookups.
                    Provider = new AssetBundleResourcesProvider("@SSJ3Henry", MainAssetBundle);
                }
            }
            // orig runs first so that the catalogs and the body prefab are set up before AddSkin
            // reads them.
            On.RoR2.SurvivorCatalog.Init += (orig) =>
            {
                orig();
                AddSkin();
            };
        }
    void AddSkin() {
            GameObject bodyPrefab = BodyCatalog.FindBodyPrefab("RobHenryBody");

            Renderer[] renderers = bodyPrefab.GetComponentsInChildren<Renderer>(true);
            ModelSkinController modelSkinController = bodyPrefab.GetComponentInChildren<ModelSkinController>();
            // Instantiating a copy leaves the Commando's shared material unchanged while this copy
            // is retextured.
            Material mat = UnityEngine.Object.Instantiate<Material>(Resources.Load<GameObject>("Prefabs/CharacterBodies/CommandoBody").GetComponentInChildren<CharacterModel>().baseRendererInfos[0].defaultMaterial);
            mat.SetColor("_Color", Color.white);
            // All three textures (albedo, emission, normal) come from the bundle material "mat".
            // Each is read by that material's shader slot name and set on the copied material's
            // own property names.
            mat.SetTexture("_MainTex", MainAssetBundle.LoadAsset<Material>("mat").GetTexture("_MainTex"));
            mat.SetColor("_EmColor", Color.yellow);
             mat.SetFloat("_EmPower", 1.4f);
             mat.SetTexture("_EmTex", MainAssetBundle.LoadAsset<Material>("mat").GetTexture("_EmissionMap"));
             mat.SetFloat("_NormalStrength", 1.0f);
             mat.SetTexture("_NormalTex", MainAssetBundle.LoadAsset<Material>("mat").GetTexture("_BumpMap"));
            // Base skin 0 supplies everything not overridden here; only renderer 0 gets the new
            // material and mesh.
            LoadoutAPI.SkinDefInfo skinInfo = new LoadoutAPI.SkinDefInfo
            {
                Icon = MainAssetBundle.LoadAsset<Sprite>("portrait"), // skin icon
                Name = "SSJ3", // skin name for name token
                NameToken = "SSJ3", // skin name token
                RootObject = modelSkinController.gameObject, // root model object
                BaseSkins = new SkinDef[]
                {
                    modelSkinController.skins[0]
                },
                UnlockableName = "", // achievements name if granted
                GameObjectActivations = new SkinDef.GameObjectActivation[0],
                RendererInfos = new CharacterModel.RendererInfo[]
                {
                    new CharacterModel.RendererInfo
                    {
                    defaultMaterial = mat,
                    defaultShadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On,
                    ignoreOverlays = false,
                        renderer = renderers[0] // renderer of the material
                    }
                },
                MeshReplacements = new SkinDef.MeshReplacement[]
                {
                new SkinDef.MeshReplacement
                    {
                        mesh = MainAssetBundle.LoadAsset<Mesh>("SSJ3Henry"),
                        renderer = renderers[0] // renderer of the mesh
                    }
                },
                ProjectileGhostReplacements = new SkinDef.ProjectileGhostReplacement[]
                {

                },
                MinionSkinReplacements = new SkinDef.MinionSkinReplacement[]
                {

                }
        };
            // Grows the array by one and puts the new skin in the last slot, so existing skin
            // indices do not change; for example, 2 skins become 3, with the new one at index 2.
            Array.Resize(ref modelSkinController.skins, modelSkinController.skins.Length + 1);
    modelSkinController.skins[modelSkinController.skins.Length - 1] = LoadoutAPI.CreateNewSkinDef(skinInfo);

            // Array.Resize made a new array, so the catalog's entry for this body still references
            // the old, shorter one and is replaced at the body's index.
            SkinDef[][] allSkins = Reflection.GetFieldValue<SkinDef[][]>(typeof(BodyCatalog), "skins");
            allSkins[RoR2.BodyCatalog.FindBodyIndex(bodyPrefab)] = modelSkinController.skins;
            Reflection.SetFieldValue(typeof(BodyCatalog), "skins", allSkins);
        }
    }
}
