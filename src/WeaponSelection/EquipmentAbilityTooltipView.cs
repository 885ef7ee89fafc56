/*
 * Shows an ability's name and description as a tooltip parented under a given anchor, and hides it
 * by deactivating and detaching it.
 */
using BeastBreaker.Data;
using UnityEngine;
using TMPro;

namespace BeastBreaker.UI.WeaponSelection
{
	public class EquipmentAbilityTooltipView : MonoBehaviour
	{
		[SerializeField] private TMP_Text nameText;
		[SerializeField] private TMP_Text descriptionText;

		public void Show(RectTransform attachPoint, AbilityData abilityData)
		{
			gameObject.SetActive(true);
			// Passing false keeps the tooltip's local layout, so it sits relative to the anchor.
			transform.SetParent(attachPoint, false);

			nameText.text = abilityData.displayName;
			descriptionText.text = abilityData.generalDescription;
		}

		public void Hide()
		{
			gameObject.SetActive(false);
			transform.SetParent(null, false);
		}
	}
}
