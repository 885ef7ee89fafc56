/*
 * Runs the companion picker. Show rebuilds pooled slot views from the saved selection and adds one
 * entry per known companion. Clicks on entries toggle companions in a local list, and confirm
 * hands that list out as an array. The saved selection in GlobalGameData is only read here;
 * writing it back is left to whoever handles onConfirmCompanions. Hide unhooks the handlers and
 * returns all views to their pools, so each Show starts fresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BeastBreaker.Data;
using UnityEngine;
using UnityEngine.UI;
namespace BeastBreaker.UI
{
    public class CompanionSelectMenuView : MenuView
    {
        #region INSPECTOR
        [SerializeField] private CompanionData[] allCompanions;
        [SerializeField] private PrefabPool selectedCompanionsPool;
        [SerializeField] private PrefabPool availableCompanionsPool;

        [Header("Navigation")] 
        [SerializeField] private Button cancelButton;
        [SerializeField] private Button selectButton;
        #endregion

        #region STATE

        /// <summary>
        /// Working selection, kept apart from the saved list until confirmed; it never holds nulls.
        /// </summary>
        private List<CompanionData> selectedCompanions = new List<CompanionData>();
        private List<SelectedCompanionView> selectedCompanionViews = new List<SelectedCompanionView>(3);
        private List<AvailableCompanionView> availableCompanionViews  = new List<AvailableCompanionView>(10);
        #endregion
        #region EVENTS
        public Action onNavigateBack;
        public Action<CompanionData[]> onConfirmCompanions;
        #endregion
        public override void Show()
        {
            base.Show();
            selectedCompanions.Clear();
            selectedCompanionViews.Clear();
            availableCompanionViews.Clear();
            
            cancelButton.onClick.AddListener(OnNavigateBack);
            selectButton.onClick.AddListener(OnConfirmCompanions);
            // One slot view is made per unlocked slot. With 3 slots and 1 saved companion, slot 0
            // shows it, and slots 1 and 2 get null and show as empty.
            for (int i = 0; i < GlobalGameData.I.avatarData.companionSlots; i++)
            {
                var selectedView = selectedCompanionsPool.Spawn<SelectedCompanionView>();
                var companionData = i < GlobalGameData.I.avatarData.selectedCompanions.Count
                    ? GlobalGameData.I.avatarData.selectedCompanions[i]
                    : null;
                selectedView.SetCompanionData(companionData);
                selectedCompanionViews.Add(selectedView);
                if (companionData != null)
                {
                    selectedCompanions.Add(companionData);
                }
            }

            foreach (var companionData in allCompanions)
            {
                // On Show the selected marks come from the saved list; from the first click on,
                // RefreshAvailableCompanions sets them from selectedCompanions.
                var isSelected = GlobalGameData.I.avatarData.selectedCompanions.Contains(companionData);
                var isLocked = !GlobalGameData.I.avatarData.unlockedCompanions.Contains(companionData);
                var availableView = availableCompanionsPool.Spawn<AvailableCompanionView>();
                availableView.SetCompanionData(companionData, isSelected, isLocked);
                availableView.onCompanionChosen += OnCompanionChosen;
                availableCompanionViews.Add(availableView);
            }
        }
        public override void Hide()
        {
            base.Hide();
            // Handlers are removed before despawning because pooled views come back in the next
            // Show, where another += would make one click call OnCompanionChosen twice.
            foreach (var availableView in availableCompanionViews)
            {
                availableView.onCompanionChosen -= OnCompanionChosen;
            }

            selectedCompanionsPool.DespawnAll();
            availableCompanionsPool.DespawnAll();
            
            cancelButton.onClick.RemoveListener(OnNavigateBack);
            selectButton.onClick.RemoveListener(OnConfirmCompanions);
        }

        private void OnNavigateBack()
        {
            onNavigateBack?.Invoke();
        }

        private void OnConfirmCompanions()
        {
            // ToArray hands the receiver a separate array, so later toggles here do not change
            // what was passed.
            onConfirmCompanions?.Invoke(selectedCompanions.ToArray());
        }

        /// <summary>
        /// Acts as a toggle. A companion already chosen leaves its slot empty and is dropped. A new
        /// one takes the first empty slot if the count is below companionSlots. With all slots
        /// full, clicking an unchosen companion changes nothing but the redraw.
        /// </summary>
        private void OnCompanionChosen(CompanionData companion)
        {
            if (selectedCompanions.Contains(companion))
            {
                var selectedView = selectedCompanionViews.FirstOrDefault(x => x.companionData == companion);
                if (selectedView != null)
                {
                    selectedView.SetCompanionData(null);   
                }

                selectedCompanions.Remove(companion);
            }
            else if(selectedCompanions.Count < GlobalGameData.I.avatarData.companionSlots)
            {
                var emptySelectedView = selectedCompanionViews.FirstOrDefault(x => x.companionData == null);
                if (emptySelectedView != null)
                {
                    emptySelectedView.SetCompanionData(companion);   
                }

                selectedCompanions.Add(companion);
            }
            RefreshAvailableCompanions();
        }

        /// <summary>
        /// Re-marks every entry against the working selection after each toggle.
        /// </summary>
        private void RefreshAvailableCompanions()
        {
            foreach (var availableView in availableCompanionViews)
            {
                availableView.SetIsSelected(selectedCompanions.Contains(availableView.companionData));
            }
        }
    }
}
