/*
 * Base for one equipped-item slot: subclasses read the equipment data in Refresh and fill the
 * shared name label.
 */
using BeastBreaker.Data;
using TMPro;
using UnityEngine;

namespace BeastBreaker.UI.WeaponSelection
{
	public abstract class EquippedSlotView : MonoBehaviour
	{
		[SerializeField] private TMP_Text equipmentNameLabel;

		public abstract void Refresh(AvatarEquipmentData equipmentData);

		protected void SetEquipmentName(string displayName)
		{
			equipmentNameLabel.text = displayName;
		}
	}
}
