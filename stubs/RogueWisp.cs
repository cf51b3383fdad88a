// Stand-in for the plug-in com.Fubuki.BootlegRogueWisp, which adds the survivor "FubukiMods/RogueWisp".
using BepInEx;
using RoR2;
using UnityEngine;

namespace EntityStates.RogueWispMonster
{
    [BepInPlugin("com.Fubuki.BootlegRogueWisp", "BootlegRogueWisp", "1.0.0")]
    public class RogueWispPlugin : BaseUnityPlugin
    {
        /// <summary>Registers the survivor and its body: a model with one default skin and eight renderers.</summary>
        private void Awake()
        {
            var body = new GameObject("FubukiMods/RogueWisp");
            var model = new GameObject("mdlRogueWisp");
            model.transform.SetParent(body.transform);
            body.AddComponent<CharacterBody>().baseNameToken = "ROGUEWISP_BODY_NAME";
            body.AddComponent<ModelLocator>().modelBaseTransform = model.transform;
            model.AddComponent<ModelSkinController>().skins = new[] { new SkinDef { name = "skinRogueWispDefault" } };
            for (var i = 0; i < 8; i++)
            {
                var part = new GameObject("RogueWispPart" + i);
                part.transform.SetParent(model.transform);
                part.AddComponent<Renderer>();
            }
            BodyCatalog.registered.Add(body);
            SurvivorCatalog.registered.Add(new SurvivorDef { name = body.name, bodyPrefab = body, displayNameToken = "ROGUEWISP_NAME" });
        }
    }
}
