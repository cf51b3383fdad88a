/*
 * Runs the two plug-ins and the game's catalog set-up in that order, then looks up the RogueWisp
 * survivor and prints its display name, body name and portrait. For each of the body's skins it
 * also prints the textures of each material, the replaced meshes and the objects the skin hides.
 */
using System;
using System.Linq;
using EntityStates.RogueWispMonster;
using RoR2;
using SurvivorTemplate;
using UnityEngine;

/// <summary>Does the loader's and the game's part, then prints what the game shows of the survivor.</summary>
public static class Program
{
    /// <summary>The loader adds the plug-ins, dependency first; then the game fills its catalogs.</summary>
    public static void Start()
    {
        // AddComponent runs each plug-in's Awake at once, so the RogueWisp body and survivor are
        // registered before MainPlugin's Awake runs, and both happen before the catalogs below
        // copy the registered lists.
        new GameObject("BootlegRogueWisp").AddComponent<RogueWispPlugin>();
        new GameObject("BondrewdReplacer").AddComponent<MainPlugin>();
        BodyCatalog.Init();
        SurvivorCatalog.Init();
    }

    public static void Main()
    {
        Start();
        var survivor = SurvivorCatalog.FindSurvivorDef("FubukiMods/RogueWisp");
        var body = survivor.bodyPrefab.GetComponent<CharacterBody>();
        Console.WriteLine($"Survivor: {Language.GetString(survivor.displayNameToken)}");
        Console.WriteLine($"Body: {Language.GetString(body.baseNameToken)}");
        Console.WriteLine($"Portrait: {body.portraitIcon.name}");
        foreach (var skin in BodyCatalog.GetBodySkins(BodyCatalog.FindBodyIndex(survivor.bodyPrefab)))
        {
            Console.WriteLine($"Skin: {skin.name}");
            // Relies on Object's bool conversion to skip renderer infos whose defaultMaterial is
            // null.
            foreach (var info in skin.rendererInfos.Where(info => info.defaultMaterial))
            {
                Console.WriteLine($"  {info.renderer.gameObject.name} material: _MainTex {info.defaultMaterial.GetTexture("_MainTex").name}, _EmTex {info.defaultMaterial.GetTexture("_EmTex").name}");
            }
            foreach (var replacement in skin.meshReplacements)
            {
                Console.WriteLine($"  {replacement.renderer.gameObject.name} mesh: {replacement.mesh.name}");
            }
            Console.WriteLine("  Hidden: " + string.Join(", ", skin.gameObjectActivations.Where(activation => !activation.shouldActivate).Select(activation => activation.gameObject.name)));
        }
    }
}
