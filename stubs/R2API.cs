// Stand-in for the modding library (R2API): texts, skins, reflection helpers and attributes.
using System;
using System.Linq;
using System.Reflection;
using RoR2;
using UnityEngine;

namespace R2API
{
    public static class LanguageAPI
    {
        public static void Add(string token, string text) => Language.strings[token] = text;
    }

    public static class LoadoutAPI
    {
        public struct SkinDefInfo
        {
            public SkinDef[] BaseSkins;
            public Sprite Icon;
            public string NameToken;
            public UnlockableDef UnlockableDef;
            public GameObject RootObject;
            public CharacterModel.RendererInfo[] RendererInfos;
            public SkinDef.MeshReplacement[] MeshReplacements;
            public SkinDef.GameObjectActivation[] GameObjectActivations;
            public SkinDef.ProjectileGhostReplacement[] ProjectileGhostReplacements;
            public SkinDef.MinionSkinReplacement[] MinionSkinReplacements;
            public string Name;
        }

        /// <summary>A square icon split along its diagonals, each colour filling the triangle on its side.</summary>
        public static Sprite CreateSkinIcon(Color top, Color right, Color bottom, Color left)
        {
            var pixels = new Color[16 * 16];
            for (var i = 0; i < pixels.Length; i++)
            {
                int x = i % 16, y = i / 16;
                pixels[i] = y >= x ? (y >= 15 - x ? top : left) : (y >= 15 - x ? right : bottom);
            }
            return new Sprite { texture = new Texture2D { pixels = pixels } };
        }

        public static SkinDef CreateNewSkinDef(SkinDefInfo info) => new SkinDef
        {
            name = info.Name,
            baseSkins = info.BaseSkins,
            icon = info.Icon,
            nameToken = info.NameToken,
            unlockableDef = info.UnlockableDef,
            rootObject = info.RootObject,
            rendererInfos = info.RendererInfos,
            meshReplacements = info.MeshReplacements,
            gameObjectActivations = info.GameObjectActivations,
            projectileGhostReplacements = info.ProjectileGhostReplacements,
            minionSkinReplacements = info.MinionSkinReplacements,
        };

        /// <summary>Appends the skin to the skins of the body's model skin controller.</summary>
        public static void AddSkinToCharacter(GameObject bodyPrefab, SkinDef skin)
        {
            var controller = bodyPrefab.GetComponent<ModelLocator>().modelBaseTransform.GetComponentInChildren<ModelSkinController>();
            controller.skins = controller.skins.Concat(new[] { skin }).ToArray();
        }
    }

    public static class RecalculateStatsAPI
    {
        public class StatHookEventArgs { }

        /// <summary>
        /// Nothing in this stub ever raises this event, unlike R2API, which raises it each time a
        /// body recalculates its stats, so handlers added here never run.
        /// </summary>
        public static event Action<CharacterBody, StatHookEventArgs> GetStatCoefficients;
    }

    public static class PrefabAPI { }

    public static class SoundAPI { }

    public static class DamageAPI { }
}

namespace R2API.Utils
{
    public static class Reflection
    {
        const BindingFlags StaticField = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T GetFieldValue<T>(Type staticType, string fieldName) => (T)staticType.GetField(fieldName, StaticField).GetValue(null);

        public static void SetFieldValue<T>(Type staticType, string fieldName, T value) => staticType.GetField(fieldName, StaticField).SetValue(null, value);
    }

    public enum CompatibilityLevel { EveryoneMustHaveMod }

    public enum VersionStrictness { EveryoneNeedSameModVersion }

    [AttributeUsage(AttributeTargets.Class)]
    public class NetworkCompatibilityAttribute : Attribute
    {
        public NetworkCompatibilityAttribute(CompatibilityLevel compatibility, VersionStrictness versionStrictness) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class R2APISubmoduleDependency : Attribute
    {
        public R2APISubmoduleDependency(params string[] submodules) { }
    }
}

namespace R2API.Networking
{
    public static class NetworkingAPI { }
}

namespace R2API.Networking.Interfaces
{
    public interface INetMessage { }
}
