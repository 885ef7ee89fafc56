using System.Collections.Generic;

namespace BeastBreaker.Data.Equipment
{
	/// <summary>
	/// A sword gives at most one ability for each of its component slots.
	/// </summary>
	public class SwordEquipment : Equipment
	{
		public AbilityData bladeAbility;
		public AbilityData hiltAbility;

		public override WeaponType weaponType => WeaponType.Sword;

		public override IEnumerable<AbilityData> GetAllAbilities()
		{
			foreach (SwordComponentType slot in new[] { SwordComponentType.Blade, SwordComponentType.Hilt })
			{
				AbilityData ability = GetAbilityForSlot(slot);
				if (ability != null)
				{
					yield return ability;
				}
			}
		}

		public AbilityData GetAbilityForSlot(SwordComponentType slot)
		{
			return slot == SwordComponentType.Blade ? bladeAbility : hiltAbility;
		}
	}
}
