/*
 * Mutable state of one avatar, changed in place; every list and the equipment start as new empty
 * objects, so none is null after construction, while renown and companion slots start at zero.
 */
using System.Collections.Generic;
namespace BeastBreaker.Data
{
    public class AvatarData
    {
        public int renownLevel;
        public int companionSlots;
        public List<CompanionData> selectedCompanions = new List<CompanionData>();
        public List<CompanionData> unlockedCompanions = new List<CompanionData>();
        public AvatarEquipmentData equipment = new AvatarEquipmentData();
        public List<BiomeData> currentBiomes = new List<BiomeData>();
        public List<BiomeData> pastBiomes = new List<BiomeData>();
        public List<ExpeditionData> availableExpeditions = new List<ExpeditionData>();
    }
}
