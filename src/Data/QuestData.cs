using UnityEngine;
namespace BeastBreaker.Data
{
    public class QuestData : ScriptableObject
    {
        public int renownRequired;
        public int cluesRequired;
        /// <summary>
        /// One text for each count of clues found below the required total.
        /// </summary>
        public string[] descriptionWhileMissingClues;
    }
}
