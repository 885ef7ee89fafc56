/*
 * Runs the weapon selection menu: Show builds working equipment data from the global avatar data,
 * wires the weapon tabs and inventory list, and opens the first tab. Tab toggles swap the visible
 * equipped view and refill the list; inventory clicks equip or unequip and refresh everything.
 * Select writes the working data back to the global avatar data and reports it; cancel only
 * reports going back.
 */
using System;
using System.Linq;
using BeastBreaker.Data;
using BeastBreaker.Data.Equipment;
using UnityEngine;
using UnityEngine.UI;

namespace BeastBreaker.UI.WeaponSelection
{
	public class WeaponSelectMenuController : MenuView
	{
		[SerializeField] private Button cancelButton;
		[SerializeField] private Button selectButton;
		[SerializeField] private InventoryListView equipmentListView;
		
		[SerializeField] private WeaponUIData[] weaponData;
		
		[Serializable]
		public class WeaponUIData
		{
			public WeaponTabView tabView;
			public EquippedView equippedView;
		}
		
		private AvatarEquipmentData equipmentData;
		private WeaponUIData activeTabData;

		public event Action onWeaponSelected;
		public event Action onNavigateBack;
		
		private void Awake()
		{
			selectButton.onClick.AddListener(OnSelectClicked);
			cancelButton.onClick.AddListener(OnCancelClicked);
		}

		public override void Show()
		{
			base.Show();
			// Edits during this visit go to this instance; only OnSelectClicked assigns it back to
			// the global data.
			equipmentData = new AvatarEquipmentData(GlobalGameData.I.avatarData.equipment);
			foreach (WeaponUIData data in weaponData)
			{
				// Show and Hide must alternate: each Show adds these handlers and only Hide
				// removes them.
				data.tabView.onToggled += OnTabToggled;
				// Weapon types missing from unlockedWeapons get a locked, non-interactable tab.
				data.tabView.SetIsLocked(!equipmentData.unlockedWeapons.Contains(data.tabView.weaponType));
			}
			equipmentListView.onEquipmentClicked += OnEquipmentClicked;
			
			// The first tab is set on without notifying and then handled directly, so it refreshes
			// exactly once even if it was already on. The array must not be empty.
			// The tab left on at the last visit is turned off silently too, so its view is hidden here.
			activeTabData?.equippedView.SetVisible(false);
			weaponData[0].tabView.toggle.SetIsOnWithoutNotify(true);
			OnTabToggled(weaponData[0].tabView, true);
		}

		public override void Hide()
		{
			base.Hide();

			foreach (WeaponUIData tabData in weaponData)
			{
				tabData.tabView.onToggled -= OnTabToggled;
			}

			equipmentListView.onEquipmentClicked -= OnEquipmentClicked;
		}
		
		private void OnTabToggled(WeaponTabView tabView, bool isOn)
		{
			// Finds the entry by tab; an unknown tab is ignored.
			WeaponUIData tabData = weaponData.FirstOrDefault(x => x.tabView == tabView);
			
			if (tabData != null)
			{
				if (isOn)
				{
					activeTabData = tabData;
					tabData.equippedView.Refresh(equipmentData);
					equipmentListView.Refresh(equipmentData, tabData.tabView.weaponType);
					// Select is enabled only while something of this weapon type is equipped.
					selectButton.interactable = equipmentData.GetEquipped(activeTabData.tabView.weaponType).Any();
				}
				// Also runs for the tab being switched off, which hides its equipped view.
				tabData.equippedView.SetVisible(isOn);
			}
		}

		private void OnCancelClicked()
		{
			onNavigateBack?.Invoke();
		}

		private void OnSelectClicked()
		{
			// Needs activeTabData, which Show sets by opening the first tab.
			equipmentData.selectedWeapon = activeTabData.tabView.weaponType;
			GlobalGameData.I.avatarData.equipment = equipmentData;
			onWeaponSelected?.Invoke();
		}

		private void OnEquipmentClicked(Equipment equipment)
		{
			if (equipmentData.IsEquipped(equipment))
			{
				equipmentData.Unequip(equipment);
			}
			else
			{
				equipmentData.Equip(equipment);
			}

			selectButton.interactable = equipmentData.GetEquipped(activeTabData.tabView.weaponType).Any();
			activeTabData.equippedView.Refresh(equipmentData);
			equipmentListView.Refresh(equipmentData, activeTabData.tabView.weaponType);
		}
	}
}
