/*
 * Checks, after the example's start-up, that the plug-in loaded both asset bundles, renamed the
 * RogueWisp survivor and body, and gave it one skin built from bundle assets. It also checks that
 * the game's commando material is untouched and that calling PopulateAssets again keeps the
 * bundles. The static constructor runs Program.Start once for the class and caches the survivor
 * and the bundle's Bondrewd material for the tests.
 */
using System.Linq;
using RoR2;
using SurvivorTemplate;
using UnityEngine;
using Xunit;

/// <summary>The plug-in started once, as the example and the game start it.</summary>
public class PluginTests
{
    static readonly SurvivorDef survivor;
    static readonly Material bundleMaterial;

    static PluginTests()
    {
        Program.Start();
        survivor = SurvivorCatalog.FindSurvivorDef("FubukiMods/RogueWisp");
        bundleMaterial = Assets.MainAssetBundle.LoadAsset<Material>("Bondrewd");
    }

    /// <summary>
    /// Single throws unless the catalog holds exactly one skin for the body, so every test that
    /// uses it fails if the RogueWisp default skin was kept beside the new one.
    /// </summary>
    static SkinDef Skin => BodyCatalog.GetBodySkins(BodyCatalog.FindBodyIndex(survivor.bodyPrefab)).Single();

    [Fact]
    public void StartLoadsBothBundlesWithTheAssetsThePluginAsksFor()
    {
        Assert.NotNull(bundleMaterial.GetTexture("_MainTex"));
        Assert.NotNull(bundleMaterial.GetTexture("_EmissionMap"));
        Assert.NotNull(Assets.MainAssetBundle.LoadAsset<Mesh>("Bondrewd"));
        Assert.NotNull(Assets.IconAssetBundle.LoadAsset<Sprite>("bodyIcon"));
    }

    [Fact]
    public void SurvivorAndBodyAreRenamedAndShowTheBundlePortrait()
    {
        var body = survivor.bodyPrefab.GetComponent<CharacterBody>();
        Assert.Equal("Bondrewd", Language.GetString(survivor.displayNameToken));
        Assert.Equal("Bondrewd", Language.GetString(body.baseNameToken));
        Assert.Same(Assets.IconAssetBundle.LoadAsset<Sprite>("bodyIcon").texture, body.portraitIcon);
    }

    [Fact]
    public void NewSkinIsTheOnlySkinAndDressesTheModel()
    {
        // Renderers come as the body's own first, then each child's depth first, so the eight
        // parts that RogueWispPlugin adds under mdlRogueWisp keep their creation order.
        var renderers = survivor.bodyPrefab.GetComponentsInChildren<Renderer>(true);
        var controller = survivor.bodyPrefab.GetComponent<ModelLocator>().modelBaseTransform.GetComponentInChildren<ModelSkinController>();
        Assert.Same(Skin, controller.skins.Single());
        var replacement = Skin.meshReplacements.Single();
        Assert.Same(renderers[7], replacement.renderer);
        Assert.Same(Assets.MainAssetBundle.LoadAsset<Mesh>("Bondrewd"), replacement.mesh);
        var material = Skin.rendererInfos.Single(info => info.renderer == renderers[7]).defaultMaterial;
        Assert.Same(bundleMaterial.GetTexture("_MainTex"), material.GetTexture("_MainTex"));
        // The bundle's _EmissionMap texture must reach the skin material under the name _EmTex.
        Assert.Same(bundleMaterial.GetTexture("_EmissionMap"), material.GetTexture("_EmTex"));
        Assert.Equal(new[] { renderers[0], renderers[1], renderers[6] }.Select(renderer => renderer.gameObject),
            Skin.gameObjectActivations.Where(activation => !activation.shouldActivate).Select(activation => activation.gameObject));
    }

    [Fact]
    public void TheGameMaterialIsLeftAsItWas()
    {
        var gameMaterial = Resources.Load<GameObject>("Prefabs/CharacterBodies/CommandoBody").GetComponentInChildren<CharacterModel>().baseRendererInfos[0].defaultMaterial;
        // The commando material from Resources must still hold its own _MainTex and no _EmTex
        // after Start.
        Assert.NotSame(bundleMaterial.GetTexture("_MainTex"), gameMaterial.GetTexture("_MainTex"));
        Assert.Null(gameMaterial.GetTexture("_EmTex"));
    }

    [Fact]
    public void SecondPopulateAssetsKeepsTheLoadedBundles()
    {
        var bundles = new[] { Assets.MainAssetBundle, Assets.IconAssetBundle };
        Assets.PopulateAssets();
        // Assert.Equal compares the arrays item by item, and Object has no Equals override, so
        // both bundles must be the very same instances as before.
        Assert.Equal(bundles, new[] { Assets.MainAssetBundle, Assets.IconAssetBundle });
    }
}
