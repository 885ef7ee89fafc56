/*
 * A companion asset: its display name and a description of its ability.
 */
using UnityEngine;
namespace BeastBreaker.Data
{
    public class CompanionData : ScriptableObject
    {
        public string displayName;
        public string abilityDescription;
    }
}
