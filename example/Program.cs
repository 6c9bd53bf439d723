// Does the game's part: loads the plugin as the mod loader would, lays out one explored zone per argument
// (Biome or Biome:Variant,Variant) and drives the map labels over each zone and one past the last.
using System;
using System.Linq;
using UnityEngine;

new MyBepInExPlugin.Main().Awake();
var minimap = new Minimap();
for (var i = 0; i < args.Length; i++)
{
    var names = args[i].Split(':', ',');
    var sector = new BiomeSector { Biome = names[0] };
    sector.AltBiomes.AddRange(names.Skip(1).Select(name => new AltBiome { m_name = name, m_biome = names[0] }));
    WorldGenerator.instance.m_sectors[i] = sector;
    minimap.m_explored.Add(i);
}
// Runs to args.Length inclusive, so the last pass stands on an unmapped, unexplored zone and both
// labels come back empty.
for (var i = 0; i <= args.Length; i++)
{
    var player = new Player { m_position = new Vector3(i * 64, 0, 0) };
    Input.mousePosition = player.m_position;
    // UpdateBiome fills only the label of the current mode, so each zone is run once per mode.
    minimap.m_mode = Minimap.MapMode.Small;
    minimap.UpdateBiome(player);
    minimap.m_mode = Minimap.MapMode.Large;
    minimap.UpdateBiome(player);
    var small = minimap.m_biomeNameSmall;
    var large = minimap.m_biomeNameLarge;
    Console.WriteLine($"zone {i}: small {small.verticalAlignment} [{small.text}] large {large.verticalAlignment} [{large.text}]");
}
