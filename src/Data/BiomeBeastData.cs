using System;
namespace BeastBreaker.Data
{
    /// <summary>
    /// A beast that can appear in a biome, with a weighted identity for each of its four kinds.
    /// </summary>
    [Serializable]
    public class BiomeBeastData
    {
        public int minRenownLevel;
        public float weight;
        public BeastIdentity shardIdentity;
        public float shardWeight;
        public BeastIdentity growthIdentity;
        public float growthWeight;
        public BeastIdentity forgeIdentity;
        public float forgeWeight;
        public BeastIdentity arcaneIdentity;
        public float arcaneWeight;
    }
}
