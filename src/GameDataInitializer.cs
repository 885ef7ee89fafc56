/*
 * Seeds a new game from inspector values. When no avatar data exists, it starts a new game and
 * copies companion slots, companions, equipment, weapons and biomes into the avatar data. It then
 * generates the starting expeditions. Each current biome gets a normal expedition and, if that
 * succeeded, a challenging one; each past biome gets one at its biome's max beast level.
 * Generation picks a beast by weights, a level from the tables plus a random step, a color, a free
 * pin and a location name.
 */
using System.Collections.Generic;
using System.Linq;
using BeastBreaker.Data;
using UnityEngine;
using BeastBreaker.Data.Equipment;
using Vo;
using Equipment = BeastBreaker.Data.Equipment.Equipment;

namespace BeastBreaker.UI
{
    public class GameDataInitializer : MonoBehaviour
    {
        [Header("Equipment")]
        [SerializeField] private Equipment[] availableEquipment;
        [SerializeField] private WeaponType[] unlockedWeapons;
        [Header("Companions")]
        [SerializeField] private int unlockedSlots;
        [SerializeField] private CompanionData[] selectedCompanions;
        [SerializeField] private CompanionData[] unlockedCompanions;
        [Header("Expeditions")]
        [SerializeField] private LinearTable beastLevelTable;
        [SerializeField] private LinearTable renownRewardTable;
        [SerializeField] private BiomeData[] currentBiomes;
        [SerializeField] private BiomeData[] pastBiomes;

        private void Start()
        {
            // When avatar data already exists, nothing below runs, so the avatar is not seeded
            // again.
            if (GlobalGameData.I.avatarData != null)
            {
                return;
            }
            GlobalGameData.I.NewGame();
            GlobalGameData.I.avatarData.companionSlots = unlockedSlots;
            GlobalGameData.I.avatarData.selectedCompanions.AddRange(selectedCompanions);
            GlobalGameData.I.avatarData.unlockedCompanions.AddRange(unlockedCompanions);
            foreach (var equipment in availableEquipment)
            {
                GlobalGameData.I.avatarData.equipment.AddToInventory(equipment);
            }

            foreach (var weapon in unlockedWeapons)
            {
                GlobalGameData.I.avatarData.equipment.unlockedWeapons.Add(weapon);
            }

            GlobalGameData.I.avatarData.currentBiomes.AddRange(currentBiomes);
            GlobalGameData.I.avatarData.pastBiomes.AddRange(pastBiomes);

            foreach (var biome in GlobalGameData.I.avatarData.currentBiomes)
            {
                var newExpedition = GenerateExpedition(biome, false);
                if (newExpedition != null)
                {
                    GlobalGameData.I.avatarData.availableExpeditions.Add(newExpedition);
                    // The challenging expedition is only tried when the normal one was created. It
                    // is generated after the normal one has been added, so its pin search skips
                    // the pin just taken.
                    newExpedition = GenerateExpedition(biome, true);
                    if (newExpedition != null)
                    {
                        GlobalGameData.I.avatarData.availableExpeditions.Add(newExpedition);
                    }
                }
            }
            foreach (var biome in GlobalGameData.I.avatarData.pastBiomes)
            {
                // Past biomes skip the level table and the challenging bonus by passing
                // maxBeastLevel as the override.
                var newExpedition = GenerateExpedition(biome, false, biome.maxBeastLevel);
                if (newExpedition != null)
                {
                    GlobalGameData.I.avatarData.availableExpeditions.Add(newExpedition);
                }
            }
        }

        private ExpeditionData GenerateExpedition(BiomeData biomeData, bool isChallenging, int levelOverride = -1)
        {
            var beast = SelectBeast(biomeData);
            if (beast == null)//renown level too low for beast
            {
                return null;
            }
            
            var level = 0;
            // -1 marks "no override", so a real override of -1 cannot be passed.
            if (levelOverride == -1)
            {
                // Example: a table value of 5 for the renown level and a biome cap of 4 give 4,
                // and a challenging pick adds 2 to make 6.
                level = Mathf.Min(beastLevelTable.GetValue(GlobalGameData.I.avatarData.renownLevel), biomeData.maxBeastLevel);
                if (isChallenging)
                {
                    level += 2;
                }
            }
            else
            {
                level = levelOverride;
            }

            // Unity's integer Random.Range excludes the upper bound, so this adds -1, 0 or 1. The
            // 6 above ends as 5, 6 or 7, and the reward is read for that final level.
            level += Random.Range(-1, 2);
            var renownReward = renownRewardTable.GetValue(level);
       
            var pinColor = VoHelp.PickRandomFromArray(new Color[] {Color.red, Color.green, Color.blue, Color.cyan, Color.yellow, Color.magenta});

            var currPins = new List<int>();
            // A pin index is free when no available expedition, from any biome, already uses it.
            for (int i = 0; i < biomeData.locationCount; i++)
            {
                if (!GlobalGameData.I.avatarData.availableExpeditions.Any(x => x.pinIndex == i))
                {
                    currPins.Add(i);
                }
            }
            var pinIndex = currPins.PickRandom();
            var newExpedition = new ExpeditionData()
            {
                biome = biomeData,
                beast = new BeastData(beast, level),
                renownReward = renownReward,
                pinIndex = pinIndex,
                pinColor = pinColor,
                locationName = biomeData.locationNames.PickRandomFromArray(),
                description = $"Renown Reward: {renownReward}"
            };
            return newExpedition;
        }
        
        private BeastIdentity SelectBeast(BiomeData biome)
        {
            var weightedRandom = new WeightedRandom<BiomeBeastData>();
            // Only beasts whose minimum renown level is at or below the avatar's take part.
            foreach (var beast in biome.beasts.Where(x => x.minRenownLevel <= GlobalGameData.I.avatarData.renownLevel))
            {
                weightedRandom.AddChoice(beast, beast.weight);
            }

            var chosenBeast = weightedRandom.Select();
            // A null pick means no beast qualified, which GenerateExpedition turns into no
            // expedition.
            if (chosenBeast == null)
            {
                return null;
            }
            
            // The chosen beast entry then picks one of its four identities by their own weights.
            var identityWeightedRandom = new WeightedRandom<BeastIdentity>();
            identityWeightedRandom.AddChoice(chosenBeast.shardIdentity, chosenBeast.shardWeight);
            identityWeightedRandom.AddChoice(chosenBeast.growthIdentity, chosenBeast.growthWeight);
            identityWeightedRandom.AddChoice(chosenBeast.forgeIdentity, chosenBeast.forgeWeight);
            identityWeightedRandom.AddChoice(chosenBeast.arcaneIdentity, chosenBeast.arcaneWeight);
            
            return identityWeightedRandom.Select();
        }
    }
}
