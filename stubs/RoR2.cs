// Stand-in for the game (RoR2, HG, EntityStates, KinematicCharacterController) and its generated hooks (On.*).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;

namespace RoR2
{
    public class CharacterBody : MonoBehaviour { public string baseNameToken; public Texture portraitIcon; }
    public class ModelLocator : MonoBehaviour { public Transform modelBaseTransform; }
    public class ModelSkinController : MonoBehaviour { public SkinDef[] skins; }
    public class SurvivorDef : ScriptableObject { public GameObject bodyPrefab; public string displayNameToken; }
    public class UnlockableDef : ScriptableObject { }
    public enum BodyIndex { None = -1 }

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

    public class SkinDef : ScriptableObject
    {
        public SkinDef[] baseSkins;
        public Sprite icon;
        public string nameToken;
        public UnlockableDef unlockableDef;
        public GameObject rootObject;
        public CharacterModel.RendererInfo[] rendererInfos;
        public MeshReplacement[] meshReplacements;
        public GameObjectActivation[] gameObjectActivations;
        public ProjectileGhostReplacement[] projectileGhostReplacements;
        public MinionSkinReplacement[] minionSkinReplacements;

        public struct GameObjectActivation { public GameObject gameObject; public bool shouldActivate; }
        public struct MeshReplacement { public Mesh mesh; public Renderer renderer; }
        public struct ProjectileGhostReplacement { }
        public struct MinionSkinReplacement { }
    }

    public static class Language
    {
        internal static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        public static string GetString(string token) => strings.TryGetValue(token, out var text) ? text : token;
    }

    public static class BodyCatalog
    {
        /// <summary>The body prefabs that plug-ins registered, for Init.</summary>
        internal static readonly List<GameObject> registered = new List<GameObject>();
        static GameObject[] bodyPrefabs = new GameObject[0];
        static SkinDef[][] skins = new SkinDef[0][];

        public static void Init()
        {
            // In this stub, plug-ins hand bodies over through the registered list, unlike the
            // game, which fills this catalog from its content packs.
            bodyPrefabs = registered.ToArray();
            skins = bodyPrefabs.Select(body => body.GetComponentInChildren<ModelSkinController>()?.skins ?? new SkinDef[0]).ToArray();
        }

        public static BodyIndex FindBodyIndex(GameObject bodyPrefab) => (BodyIndex)Array.IndexOf(bodyPrefabs, bodyPrefab);
        public static GameObject FindBodyPrefab(string bodyName) => bodyPrefabs.FirstOrDefault(body => body.name == bodyName);
        public static SkinDef[] GetBodySkins(BodyIndex bodyIndex) => skins[(int)bodyIndex];
    }

    public static class SurvivorCatalog
    {
        /// <summary>The survivors that plug-ins registered, for Init.</summary>
        internal static readonly List<SurvivorDef> registered = new List<SurvivorDef>();
        static SurvivorDef[] survivorDefs = new SurvivorDef[0];

        /// <summary>Fills the catalog, through the hooks added to On.RoR2.SurvivorCatalog.Init.</summary>
        public static void Init() => On.RoR2.SurvivorCatalog.Run(() => survivorDefs = registered.ToArray());
        public static SurvivorDef FindSurvivorDef(string survivorName) => survivorDefs.FirstOrDefault(survivor => survivor.name == survivorName);
    }
}

namespace UnityEngine
{
    public static partial class Resources
    {
        /// <summary>
        /// Only the commando body path is served here, and that body carries its CharacterModel on
        /// itself, with a single renderer info whose material has only a _MainTex.
        /// </summary>
        static readonly Dictionary<string, Object> content = new Dictionary<string, Object> { ["Prefabs/CharacterBodies/CommandoBody"] = CommandoBody() };

        static GameObject CommandoBody()
        {
            var body = new GameObject("CommandoBody");
            var material = new Material { name = "matCommando" };
            material.SetTexture("_MainTex", new Texture2D { name = "texCommandoDiffuse" });
            body.AddComponent<RoR2.CharacterModel>().baseRendererInfos = new[] { new RoR2.CharacterModel.RendererInfo { defaultMaterial = material } };
            return body;
        }
    }
}

namespace On.RoR2
{
    public static class SurvivorCatalog
    {
        public delegate void orig_Init();
        public delegate void hook_Init(orig_Init orig);
        public static event hook_Init Init;

        /// <summary>Runs the original inside every hook, the last one added outermost.</summary>
        internal static void Run(orig_Init orig)
        {
            foreach (hook_Init hook in Init?.GetInvocationList() ?? new Delegate[0])
            {
                var inner = orig;
                orig = () => hook(inner);
            }
            orig();
        }
    }
}

namespace RoR2.ContentManagement
{
    public struct ReadOnlyContentPack { }
    /// <summary>
    /// This stub never raises onContentPacksAssigned, unlike the game, which raises it once content
    /// packs are assigned, so handlers added to it never run.
    /// </summary>
    public static class ContentManager { public static event Action<HG.ReadOnlyArray<ReadOnlyContentPack>> onContentPacksAssigned; }
}

namespace HG { public struct ReadOnlyArray<T> { } }
namespace HG.BlendableTypes { public struct BlendableFloat { } }
namespace RoR2.CharacterAI { public class BaseAI : MonoBehaviour { } }
namespace RoR2.Orbs { public class Orb { } }
namespace RoR2.Skills { public class SkillDef : ScriptableObject { } }
namespace On.EntityStates.Huntress { public static class ArrowRain { } }
namespace EntityStates { public class EntityState { } }
namespace KinematicCharacterController { public class KinematicCharacterMotor : MonoBehaviour { } }
