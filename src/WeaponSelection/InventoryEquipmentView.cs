/*
 * Shows one inventory row: an equipment's name, marked if equipped, and its ability slots. Clicks
 * and hover are reported back to the owner through events that carry the equipment.
 */
using System;
using System.Linq;
using BeastBreaker.Data;
using BeastBreaker.Data.Equipment;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BeastBreaker.UI.WeaponSelection
{
	public class InventoryEquipmentView : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
	{
		[SerializeField] private TMP_Text nameLabel;
		[SerializeField] private Button button;
		[SerializeField] private EquipmentAbilityView[] abilityViews;

		public Equipment equipment { get; private set; }

		public event Action<Equipment> onClicked;
		public event Action<Equipment> onShowTooltips;
		public event Action<Equipment> onHideTooltips;

		private void Awake()
		{
			// Added once per object, whereas Refresh may run many times.
			button.onClick.AddListener(OnClicked);
		}

		public void Refresh(Equipment equipment, bool isEquipped)
		{
			this.equipment = equipment;
			nameLabel.text = equipment.displayName;
			if (isEquipped)
			{
				// The suffix follows the name, so a name Axe shows as Axe (Equipped).
				nameLabel.text += " (Equipped)";
			}
			
			AbilityData[] abilities = equipment.GetAllAbilities().ToArray();

			// Slots past the ability count get null and hide, and abilities past the slot count
			// are not shown; with 2 abilities and 3 slots, the third slot is hidden.
			for (int i = 0; i < abilityViews.Length; i++)
			{
				AbilityData data = i < abilities.Length ? abilities[i] : null;
				abilityViews[i].SetAbilityData(data);
			}
		}

		private void OnClicked()
		{
			onClicked?.Invoke(equipment);
		}

		public void OnPointerEnter(PointerEventData eventData)
		{
			onShowTooltips?.Invoke(equipment);
		}

		public void OnPointerExit(PointerEventData eventData)
		{
			onHideTooltips?.Invoke(equipment);
		}
	}
}
