/*
 * Weapon unlocks, the selected weapon, the inventory and the equipped pieces, each kept as a plain
 * list; the per-weapon getters filter those lists by each piece's weaponType.
 */
using System.Collections.Generic;
using System.Linq;
namespace BeastBreaker.Data
{
    /// <summary>
    /// The avatar's weapons and equipment; several pieces can be equipped at once.
    /// </summary>
    public class AvatarEquipmentData
    {
        public List<WeaponType> unlockedWeapons = new List<WeaponType>();
        public WeaponType selectedWeapon;
        public List<Equipment.Equipment> inventory = new List<Equipment.Equipment>();
        public List<Equipment.Equipment> equipped = new List<Equipment.Equipment>();

        public AvatarEquipmentData()
        {
        }

        /// <summary>
        /// Copies the lists, so edits to the copy leave the original alone.
        /// </summary>
        public AvatarEquipmentData(AvatarEquipmentData other)
        {
            // A shallow copy: the lists are new but hold the same Equipment assets, so a change to
            // an asset through either copy shows in both.
            unlockedWeapons.AddRange(other.unlockedWeapons);
            selectedWeapon = other.selectedWeapon;
            inventory.AddRange(other.inventory);
            equipped.AddRange(other.equipped);
        }

        public void AddToInventory(Equipment.Equipment equipment)
        {
            inventory.Add(equipment);
        }

        public IEnumerable<Equipment.Equipment> GetInventory(WeaponType weaponType)
        {
            // The filter is lazy: the result reflects the inventory when it is enumerated, not
            // when this is called.
            return inventory.Where(x => x.weaponType == weaponType);
        }

        public bool IsEquipped(Equipment.Equipment equipment)
        {
            return equipped.Contains(equipment);
        }

        public void Equip(Equipment.Equipment equipment)
        {
            // There is no duplicate check: equipping a piece twice adds it twice, and Unequip then
            // removes only one entry, so IsEquipped stays true.
            equipped.Add(equipment);
        }

        public void Unequip(Equipment.Equipment equipment)
        {
            equipped.Remove(equipment);
        }

        public IEnumerable<Equipment.Equipment> GetEquipped(WeaponType weaponType)
        {
            return equipped.Where(x => x.weaponType == weaponType);
        }
    }
}
