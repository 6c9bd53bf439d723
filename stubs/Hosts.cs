// Plain stand-ins for BepInEx, Unity with TextMeshPro, and Valheim, written from their callers; not the real hosts.
// The world is a row of 64 m zones along x: WorldGenerator.instance.m_sectors maps a zone number to its sector.
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        /// <summary>
        /// This stub constructor drops GUID, Name and Version, unlike BepInEx, whose attribute
        /// keeps them as its GUID, Name and Version properties.
        /// </summary>
        public BepInPlugin(string GUID, string Name, string Version) { }
    }

    public class BaseUnityPlugin : MonoBehaviour
    {
    }
}

namespace BepInEx.Logging
{
    public static class Logger
    {
        public static ManualLogSource CreateLogSource(string sourceName) => new ManualLogSource(sourceName);
    }

    public class ManualLogSource(string sourceName)
    {
        public void LogInfo(object data) => Console.WriteLine($"[Info   :{sourceName}] {data}");
    }
}

namespace UnityEngine
{
    public class MonoBehaviour
    {
    }

    public struct Vector3(float x, float y, float z)
    {
        public float x = x, y = y, z = z;
    }

    public static class Input
    {
        /// <summary>
        /// A settable field here, so callers can place the mouse themselves, unlike Unity, where
        /// Input.mousePosition is a read-only property that follows the real pointer.
        /// </summary>
        public static Vector3 mousePosition;
    }
}

namespace TMPro
{
    public enum VerticalAlignmentOptions { Middle, Top }

    public class TMP_Text
    {
        public string text = "";
        public VerticalAlignmentOptions verticalAlignment;
    }
}

public class AltBiome
{
    public string m_name, m_biome;
    public override string ToString() => $"Modifier: {m_name} {m_biome} ( - )";
}

public class BiomeSector
{
    public static readonly BiomeSector Empty = new BiomeSector();
    public string Biome = "";
    public List<AltBiome> AltBiomes = new List<AltBiome>();
    public string GetName(bool localized) => Biome;
}

public class WorldGenerator
{
    public static WorldGenerator instance = new WorldGenerator();
    public Dictionary<int, BiomeSector> m_sectors = new Dictionary<int, BiomeSector>();
    public BiomeSector GetBiomeSector(Vector3 point, bool clamp) => m_sectors.GetValueOrDefault((int)Math.Floor(point.x / 64), BiomeSector.Empty);
}

public class Player
{
    public Vector3 m_position;
    public BiomeSector GetCurrentBiomeData() => WorldGenerator.instance.GetBiomeSector(m_position, false);
}

public class Minimap : MonoBehaviour
{
    public enum MapMode { None, Small, Large }
    public MapMode m_mode;
    public TMP_Text m_biomeNameSmall = new TMP_Text(), m_biomeNameLarge = new TMP_Text();
    public HashSet<int> m_explored = new HashSet<int>();

    public void UpdateBiome(Player player)
    {
        if (m_mode == MapMode.Small)
        {
            m_biomeNameSmall.text = player.GetCurrentBiomeData().GetName(false);
        }
        else
        {
            var pos = ScreenToWorldPoint(Input.mousePosition);
            m_biomeNameLarge.text = IsExplored(pos) ? WorldGenerator.instance.GetBiomeSector(pos, false).GetName(false) : "";
        }
    }

    public Vector3 ScreenToWorldPoint(Vector3 mousePos) => new Vector3(mousePos.x, 0, mousePos.y);
    public bool IsExplored(Vector3 worldPoint) => m_explored.Contains((int)Math.Floor(worldPoint.x / 64));
}
