/*
 * Shows which equipped sword supplies the ability for one sword component slot. It takes the first
 * equipped sword with an ability there and falls back to a dash with no ability.
 */
using BeastBreaker.Data;
using BeastBreaker.Data.Equipment;
using UnityEngine;

namespace BeastBreaker.UI.WeaponSelection
{
	public class SwordEquippedSlotView : EquippedSlotView
	{
		[SerializeField] private SwordComponentType slot;
		[SerializeField] private EquipmentAbilityView abilityView;

		public override void Refresh(AvatarEquipmentData equipmentData)
		{
			bool equipmentFound = false;
			foreach (Equipment equipment in equipmentData.GetEquipped(WeaponType.Sword))
			{
				if (equipment is SwordEquipment sword)
				{
					AbilityData ability = sword.GetAbilityForSlot(slot);
					// Swords without an ability for this slot are skipped, so a later sword can
					// fill it.
					if (ability == null)
					{
						continue;
					}
					
					abilityView.SetAbilityData(ability);
					SetEquipmentName(sword.displayName);
					equipmentFound = true;
					break;
				}
			}

			if (!equipmentFound)
			{
				SetEquipmentName("-");
				abilityView.SetAbilityData(null);
			}
		}
	}
}
