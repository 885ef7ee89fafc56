/*
 * Refreshes every slot view from the same equipment data and shows or hides the whole group at
 * once.
 */
using BeastBreaker.Data;
using UnityEngine;

namespace BeastBreaker.UI.WeaponSelection
{
	public class EquippedView : MonoBehaviour
	{
		[SerializeField] private EquippedSlotView[] slotViews;

		public void Refresh(AvatarEquipmentData equipmentData)
		{
			foreach (EquippedSlotView slotView in slotViews)
			{
				slotView.Refresh(equipmentData);
			}
		}

		public void SetVisible(bool visible)
		{
			gameObject.SetActive(visible);
		}
	}
}
