/*
 * An expedition passed to a scene as its SceneData. With a quest, both checks compare with at
 * least: renown 4 against 4 required passes, while 3 clues against 4 required fails.
 */
using UnityEngine;
namespace BeastBreaker.Data
{
    public class ExpeditionData : SceneData
    {
        public BiomeData biome;
        public BeastData beast;
        /// <summary>
        /// Null for generated expeditions, which have no renown or clue requirement.
        /// </summary>
        public QuestData quest;
        public int cluesFound;
        public int renownReward;
        public int pinIndex;
        public Color pinColor;
        public string locationName;
        public string description;

        public bool HasEnoughRenown(AvatarData avatarData)
        {
            return quest == null || avatarData.renownLevel >= quest.renownRequired;
        }

        public bool HasFoundEnoughClues()
        {
            return quest == null || cluesFound >= quest.cluesRequired;
        }
    }
}
