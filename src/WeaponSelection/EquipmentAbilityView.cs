/*
 * Labels one ability slot with an ability name and, on hover, shows a tooltip for it. The tooltip
 * is made from the prefab on first hover, reused on later hovers, and hidden on pointer exit.
 */
using BeastBreaker.Data;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

namespace BeastBreaker.UI.WeaponSelection
{
	public class EquipmentAbilityView : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
	{
		[SerializeField] private TMP_Text nameLabel;
		[SerializeField] private RectTransform tooltipAttachPoint;
		[SerializeField] private EquipmentAbilityTooltipView tooltipViewPrefab;

		private AbilityData abilityData;
		private EquipmentAbilityTooltipView tooltip;

		public void SetAbilityData(AbilityData data)
		{
			abilityData = data;
			// A null ability hides the whole slot, which is how unused slots disappear.
			SetVisible(abilityData != null);
			if (abilityData != null)
			{
				nameLabel.text = abilityData.displayName;
			}
		}

		public void SetVisible(bool isVisible) => gameObject.SetActive(isVisible);

		public void OnPointerEnter(PointerEventData eventData)
		{
			if (tooltipViewPrefab == null)
			{
				return;
			}

			// Created once and kept, so later hovers reuse the same instance.
			if (tooltip == null)
			{
				tooltip = Instantiate(tooltipViewPrefab);
			}

			tooltip.Show(tooltipAttachPoint, abilityData);
		}
		
		public void OnPointerExit(PointerEventData eventData)
		{
			if (tooltip == null)
			{
				return;
			}

			tooltip.Hide();
		}
	}
}
