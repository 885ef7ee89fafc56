/*
 * An ability asset that holds a display name and a general description.
 */
using UnityEngine;
namespace BeastBreaker.Data
{
    public class AbilityData : ScriptableObject
    {
        public string displayName;
        public string generalDescription;
    }
}
