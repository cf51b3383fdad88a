/*
 * Registers two handlers: one runs when content packs are assigned, and R2API calls the other when
 * a body's stats are recalculated. Each call to Hooks adds both handlers again, so it belongs in
 * startup only.
 */
using HG.BlendableTypes;
using RoR2;
using System;
using UnityEngine;
using R2API;
using Object = UnityEngine.Object;
using RoR2.Orbs;

namespace SurvivorTemplate
{
    internal class Hook
    {
        internal static void Hooks()
        {
            RoR2.ContentManagement.ContentManager.onContentPacksAssigned += LateSetup;

            R2API.RecalculateStatsAPI.GetStatCoefficients += RecalculateStatsAPI_GetStatCoefficients;
        }

        internal static void LateSetup(HG.ReadOnlyArray<RoR2.ContentManagement.ReadOnlyContentPack> obj)
        {
        }

        internal static void RecalculateStatsAPI_GetStatCoefficients(CharacterBody sender, R2API.RecalculateStatsAPI.StatHookEventArgs args)
        {

        }
    }
}
