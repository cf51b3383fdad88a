/*
 * A BepInEx plugin that restyles an existing survivor supplied by a required plugin once the
 * survivor catalog has initialized. It gives the survivor a new name token and portrait, builds a
 * material from a base-game shader using bundled textures, and registers a skin that swaps that
 * body's mesh and materials. Awake loads the bundles and installs the hooks first. AddSkin runs
 * only after the game's own SurvivorCatalog.Init, so the survivor and body catalogs it queries are
 * already filled.
 */
using BepInEx;
using R2API;
using R2API.Networking;
using R2API.Networking.Interfaces;
using R2API.Utils;
using RoR2;
using RoR2.CharacterAI;
using RoR2.Orbs;
using RoR2.Skills;
using System;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.Rendering;
using EntityStates.RogueWispMonster;

#pragma warning disable CS0618
namespace SurvivorTemplate
{
        #region Declarations
        /// <summary>
        /// The hard dependencies make BepInEx load R2API and the plugin that provides the survivor
        /// before this one. NetworkCompatibility requires every player in a session to run this
        /// exact plugin version.
        /// </summary>
        [BepInDependency("com.bepis.r2api", BepInDependency.DependencyFlags.HardDependency)]
        [BepInDependency("com.Fubuki.BootlegRogueWisp", BepInDependency.DependencyFlags.HardDependency)]
        [BepInPlugin(MODUID, "BondrewdReplacer", VERSION)]
        [NetworkCompatibility(CompatibilityLevel.EveryoneMustHaveMod, VersionStrictness.EveryoneNeedSameModVersion)]
        [R2APISubmoduleDependency(nameof(PrefabAPI), nameof(SoundAPI), nameof(LanguageAPI), nameof(LoadoutAPI), nameof(DamageAPI), nameof(RecalculateStatsAPI))]

        public class MainPlugin : BaseUnityPlugin
        {
            public const string MODUID = "com.Garterio.BondrewdReplacer";
            public const string MODNAME = "BondrewdReplacer";
            public const string VERSION = "1.0.0";
            private static readonly Color characterColor = new Color(0.7f, 0.7f, 0.7f, 1.0f);
            public static UnityEngine.GameObject characterPrefab;
            public UnityEngine.GameObject characterDisplay;
            public UnityEngine.GameObject doppelganger;

            /// <summary>
            /// Bundles are loaded first because AddSkin reads both of them. The catalog hook is
            /// what defers the skin setup until the survivor definitions exist.
            /// </summary>
            private void Awake()
            {
                Assets.PopulateAssets();
                Hook.Hooks();
                On.RoR2.SurvivorCatalog.Init += (orig) =>
                {
                    // The original initializer has to run before AddSkin, or the survivor lookup
                    // would find nothing to modify.
                    orig();
                    AddSkin();
                };
            }

            #endregion
            #region Skin
            /// <summary>
            /// Rewires one survivor's body prefab in place: name, portrait, material, mesh and skin
            /// list. It assumes the survivor exists and that its body has a CharacterBody, a
            /// ModelSkinController and at least eight renderers, because fixed indices up to 7 are
            /// used.
            /// </summary>
            private void AddSkin()
            {
                // The token is registered once and then assigned to both the survivor definition
                // and the body, so either lookup shows the same text.
                LanguageAPI.Add("BONDREWD_SURVIVOR_NAME", "Bondrewd");

                SurvivorDef survivorDef = SurvivorCatalog.FindSurvivorDef("FubukiMods/RogueWisp");
                if (survivorDef.bodyPrefab)
                {
                    Debug.LogWarning("SURVIVOR");
                }



                survivorDef.displayNameToken = "BONDREWD_SURVIVOR_NAME";
                var target = survivorDef.bodyPrefab;
                var targetBody = survivorDef.bodyPrefab.GetComponent<CharacterBody>();
                // The previous token is logged just before it is overwritten.
                Debug.LogWarning(targetBody.baseNameToken);
                targetBody.baseNameToken = "BONDREWD_SURVIVOR_NAME";
                // The portrait field takes a Texture, so the sprite's backing texture is used
                // instead of the sprite itself.
                targetBody.portraitIcon = Assets.IconAssetBundle.LoadAsset<Sprite>("bodyIcon").texture;


                // Passing true includes inactive children. The fixed indices below depend on the
                // resulting order of the body's renderers.
                var rendererInfos = target.GetComponentsInChildren<Renderer>(true);
                var modelSkinController = target.GetComponentInChildren<ModelSkinController>();
                var modelObject = modelSkinController.gameObject;

                // Instantiating clones the first material of the base Commando body, so the edits
                // below do not alter the shared original. Both textures then come from the same
                // bundled material: its main texture and its emission map.
                var material = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load<GameObject>("Prefabs/CharacterBodies/CommandoBody").GetComponentInChildren<CharacterModel>().baseRendererInfos[0].defaultMaterial);
                material.SetColor("_Color", Color.white);
                material.SetTexture("_MainTex", Assets.MainAssetBundle.LoadAsset<Material>("Bondrewd").GetTexture("_MainTex"));
                material.SetFloat("_NormalStrength", 1f);
                material.SetColor("_EmColor", Color.magenta);
                material.SetFloat("_EmPower", 1.8f);
                material.SetTexture("_EmTex", Assets.MainAssetBundle.LoadAsset<Material>("Bondrewd").GetTexture("_EmissionMap"));
                // BaseSkins holds the body's first existing skin, which the new skin builds on.
                // The icon is generated from four solid colors, not loaded from a bundle.
                var newSkin = new LoadoutAPI.SkinDefInfo
                {
                    Icon = LoadoutAPI.CreateSkinIcon(new Color(0.80392f, 0.32941f, 0.90196f), new Color(0.91373f, 0.88235f, 0.89412f), new Color(0.07843f, 0.07451f, 0.10588f), new Color(0.30196f, 0.27451f, 0.26667f)),
                    Name = "Default",
                    NameToken = "Default",
                    RootObject = modelObject,
                    BaseSkins = new SkinDef[]
                    {
                        modelSkinController.skins[0]
                    },
                    UnlockableDef = null,
                    GameObjectActivations = new SkinDef.GameObjectActivation[]
                    {
                            new SkinDef.GameObjectActivation
                            {
                                // These activations switch off the objects of renderers 0, 1 and 6
                                // whenever this skin is applied.
                                gameObject = rendererInfos[0].gameObject,
                                shouldActivate = false
                            },
                            new SkinDef.GameObjectActivation
                            {
                                gameObject = rendererInfos[1].gameObject,
                                shouldActivate = false
                            },
                            new SkinDef.GameObjectActivation
                            {
                                gameObject = rendererInfos[6].gameObject,
                                shouldActivate = false
                            },
                    },
                    RendererInfos = new CharacterModel.RendererInfo[]
                    {
                        new CharacterModel.RendererInfo
                        {
                            // Only renderer 7 gets the new material. Renderers 2 to 5 are listed
                            // with no material, shadows off and overlays ignored.
                            defaultMaterial = material,
                            defaultShadowCastingMode = ShadowCastingMode.On,
                            ignoreOverlays = false,
                            renderer = rendererInfos[7]
                        },
                        new CharacterModel.RendererInfo
                        {
                            defaultMaterial = null,
                            defaultShadowCastingMode = ShadowCastingMode.Off,
                            ignoreOverlays = true,
                            renderer = rendererInfos[3]
                        },
                        new CharacterModel.RendererInfo
                        {
                            defaultMaterial = null,
                            defaultShadowCastingMode = ShadowCastingMode.Off,
                            ignoreOverlays = true,
                            renderer = rendererInfos[4]
                        },
                        new CharacterModel.RendererInfo
                        {
                            defaultMaterial = null,
                            defaultShadowCastingMode = ShadowCastingMode.Off,
                            ignoreOverlays = true,
                            renderer = rendererInfos[5]
                        },
                        new CharacterModel.RendererInfo
                        {
                            defaultMaterial = null,
                            defaultShadowCastingMode = ShadowCastingMode.Off,
                            ignoreOverlays = true,
                            renderer = rendererInfos[2]
                        }
                    },
                    MeshReplacements = new SkinDef.MeshReplacement[]
                    {
                        new SkinDef.MeshReplacement
                        {
                            // The bundled mesh goes onto the same renderer index 7 that received
                            // the new material, so both changes land on one model part.
                            mesh = Assets.MainAssetBundle.LoadAsset<Mesh>("Bondrewd"),
                            renderer = rendererInfos[7]
                        }
                    },
                    ProjectileGhostReplacements = new SkinDef.ProjectileGhostReplacement[0],
                    MinionSkinReplacements = new SkinDef.MinionSkinReplacement[0]
                };

                // Builds the SkinDef from the info above and registers it on the body prefab.
                var skindef = LoadoutAPI.CreateNewSkinDef(newSkin);

                LoadoutAPI.AddSkinToCharacter(target, skindef);
                // BodyCatalog keeps each body's skins in a private static field, which is read and
                // written through reflection. The body's slot is found by casting its index to
                // int. For example, index 12 replaces element 12 with a one-element array, leaving
                // this skin as the only catalog entry for the body.
                var bodySkins = Reflection.GetFieldValue<SkinDef[][]>(typeof(BodyCatalog), "skins");
                bodySkins[(int)BodyCatalog.FindBodyIndex(target)] = new SkinDef[] { skindef };
                Reflection.SetFieldValue(typeof(BodyCatalog), "skins", bodySkins);

                // The prefab is looked up again by name. The ModelSkinController under its model
                // base transform gets a skins array that holds only the new SkinDef, matching the
                // catalog entry set just above.
                GameObject bodyPrefab = BodyCatalog.FindBodyPrefab("FubukiMods/RogueWisp");
                ModelLocator modelLocator = bodyPrefab.GetComponent<ModelLocator>();
                ModelSkinController prefabSkinController = modelLocator.modelBaseTransform.GetComponentInChildren<ModelSkinController>();
                prefabSkinController.skins = new SkinDef[] { skindef };

            }
            #endregion
        }
}
