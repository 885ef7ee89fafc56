/*
 * Rebuilds the inventory list for one weapon type from pooled rows and passes row clicks outward.
 * Hovering a row spawns one pooled tooltip per ability of that equipment, and leaving it clears
 * them all.
 */
using System;
using System.Collections.Generic;
using BeastBreaker.Data;
using BeastBreaker.Data.Equipment;
using UnityEngine;

namespace BeastBreaker.UI.WeaponSelection
{
	public class InventoryListView : MonoBehaviour
	{
		[SerializeField] private PrefabPool equipmentViewPool;
		[SerializeField] private PrefabPool tooltipViewPool;

		private List<InventoryEquipmentView> views = new List<InventoryEquipmentView>();

		public event Action<Equipment> onEquipmentClicked;

		public void Refresh(AvatarEquipmentData equipmentData, WeaponType weaponType)
		{
			// Unsubscribing before despawning keeps each handler at one per Refresh, since rows
			// are subscribed again below.
			foreach (InventoryEquipmentView view in views)
			{
				view.onClicked -= OnViewClicked;
				view.onShowTooltips -= OnShowTooltips;
				view.onHideTooltips -= OnHideTooltips;
			}
			views.Clear();
			equipmentViewPool.DespawnAll();

			foreach (Equipment equipment in equipmentData.GetInventory(weaponType))
			{
				InventoryEquipmentView view = equipmentViewPool.Spawn<InventoryEquipmentView>();
				view.onClicked += OnViewClicked;
				view.onShowTooltips += OnShowTooltips;
				view.onHideTooltips += OnHideTooltips;
				view.Refresh(equipment, equipmentData.IsEquipped(equipment));
				views.Add(view);
			}
		}

		private void OnShowTooltips(Equipment equipment)
		{
			foreach (AbilityData ability in equipment.GetAllAbilities())
			{
				EquipmentAbilityTooltipView tooltip = tooltipViewPool.Spawn<EquipmentAbilityTooltipView>();
				// Every tooltip is parented to the pool's own transform, which must be a
				// RectTransform or the cast throws.
				RectTransform attachPoint = (RectTransform)tooltipViewPool.transform;
				tooltip.Show(attachPoint, ability);
			}
		}

		private void OnHideTooltips(Equipment equipment)
		{
			// Clears every tooltip, whichever equipment triggered the hide.
			tooltipViewPool.DespawnAll();
		}

		private void OnViewClicked(Equipment equipment)
		{
			onEquipmentClicked?.Invoke(equipment);
		}
	}
}
