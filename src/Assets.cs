/*
 * Loads two Unity asset bundles from resources embedded in the executing assembly and keeps them
 * in static fields that the skin setup reads. Each field is filled only while it is null, so later
 * PopulateAssets calls do not load the same bundle again.
 */
using UnityEngine;
using UnityEngine.Networking;
using BepInEx;
using R2API;
using BepInEx.Configuration;
using R2API.Networking;
using R2API.Networking.Interfaces;
using HG.BlendableTypes;
using RoR2;
using System.Reflection;
using On.EntityStates.Huntress;
using KinematicCharacterController;
using EntityStates;

namespace SurvivorTemplate
{
    internal class Assets
    {
        public static AssetBundle MainAssetBundle = null;
        public static AssetBundle IconAssetBundle = null;
        public static void PopulateAssets()
        {
            if (MainAssetBundle == null)
            {
                using (var assetStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("RogueBondrewd.bondrewd"))
                {
                    MainAssetBundle = AssetBundle.LoadFromStream(assetStream);
                }
            }

            // The icon bundle is checked on its own, so it still loads when only the main bundle
            // was already set.
            if (IconAssetBundle == null)
            {
                using (var assetStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("RogueBondrewd.bondrewdicon"))
                {
                    IconAssetBundle = AssetBundle.LoadFromStream(assetStream);
                }
            }
        }
    }
}
