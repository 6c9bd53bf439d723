/*
 * Shows a biome's alternate variants under the minimap biome label. Awake patches
 * Minimap.UpdateBiome with a Harmony postfix. In small mode the postfix reads the player's current
 * biome sector; otherwise it reads the explored sector under the mouse. It writes the biome name
 * plus a cleaned, comma-joined variant list into the matching label.
 */
using System;
using System.ComponentModel.Design;
using System.Linq;
using BepInEx;
using BepInEx.Logging;
using UnityEngine;
using HarmonyLib;
using System.Reflection;

namespace MyBepInExPlugin
{
    [BepInPlugin(pluginGUID, pluginName, pluginVersion)]

    public class Main : BaseUnityPlugin
    {
        const string pluginGUID = "examplemodder.BiomeVariantDisplay";
        const string pluginName = "Biome Variant Display";
        const string pluginVersion = "1.0.0";
        private readonly Harmony HarmonyInstance = new Harmony(pluginGUID);
        public static ManualLogSource logger = BepInEx.Logging.Logger.CreateLogSource(pluginName);
        public void Awake()
        {
            logger.LogInfo("Biome Variant Display loaded");
            // PatchAll applies every HarmonyPatch class in this assembly, including the nested one
            // below.
            HarmonyInstance.PatchAll(Assembly.GetExecutingAssembly());
        }

        [HarmonyPatch(typeof(Minimap), "UpdateBiome")]
        public static class Patch_Minimap_Biome_Variant
        {
            /// <summary>
            /// Runs after the original UpdateBiome, so this text replaces what it set.
            /// </summary>
            [HarmonyPostfix]
            private static void Postfix(Minimap __instance, Player player)
            {
                if (player == null) return;
                if (__instance.m_mode == Minimap.MapMode.Small) // player position
                {
                    BiomeSector biomeData = player.GetCurrentBiomeData();
                    // Returning here leaves the original label text unchanged.
                    if (biomeData == BiomeSector.Empty) return;
                    if (!biomeData.AltBiomes.Any()) return;
                    var result = string.Join(", ", biomeData.AltBiomes);
                    // With name "Meadows", an entry "Modifier: Dense Meadows" becomes "Dense"
                    // after both replacements.
                    result = biomeData.GetName(false) + "\n" + result.Replace(" ( - )", "").Replace("Modifier: ", "").Replace(" " + biomeData.GetName(false), "");
                    __instance.m_biomeNameSmall.text = result;
                    // Top alignment suits the now multi-line text.
                    __instance.m_biomeNameSmall.verticalAlignment = TMPro.VerticalAlignmentOptions.Top;
                }
                else // mouse position
                {
                    // Traverse reaches these methods through reflection.
                    var pos = Traverse.Create(__instance).Method("ScreenToWorldPoint", Input.mousePosition).GetValue<Vector3>();
                    var explored = Traverse.Create(__instance).Method("IsExplored", pos).GetValue<bool>();
                    if (explored)
                    {
                        // Unlike the small-map branch, no empty-list check here, so the second
                        // line may be blank.
                        BiomeSector biomeData = WorldGenerator.instance.GetBiomeSector(pos, false);
                        var result = string.Join(", ", biomeData.AltBiomes);
                        result = biomeData.GetName(false) + "\n" + result.Replace(" ( - )", "").Replace("Modifier: ", "").Replace(" " + biomeData.GetName(false), "");
                        __instance.m_biomeNameLarge.text = result;
                        __instance.m_biomeNameLarge.verticalAlignment = TMPro.VerticalAlignmentOptions.Top;
                    } else
                    {
                        __instance.m_biomeNameLarge.text = "";
                    }
                }
                
            }
        }
    }
}
