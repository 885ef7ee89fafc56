/*
 * A biome asset: its maximum beast level, its locations and the beasts it holds.
 */
using UnityEngine;
namespace BeastBreaker.Data
{
    public class BiomeData : ScriptableObject
    {
        public int maxBeastLevel;
        public int locationCount;
        public string[] locationNames;
        public BiomeBeastData[] beasts;
    }
}
