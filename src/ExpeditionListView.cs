/*
 * Lists expeditions as pooled panels and forwards any panel's prepare click as onChooseExpedition.
 * SetExpeditions replaces the whole list, AddExpedition appends one, and Refresh redraws each
 * panel. Panels only store their data when added, so Refresh is needed before they show it.
 */
using System.Collections;
using System.Collections.Generic;
using BeastBreaker.Data;
using UnityEngine;
namespace BeastBreaker.UI
{
    public class ExpeditionListView : MonoBehaviour
    {
        #region INSPECTOR

        [SerializeField] private PrefabPool expeditionPanelPool;

        #endregion

        #region STATE

        private List<ExpeditionPanelView> expeditionPanels = new List<ExpeditionPanelView>();
        #endregion
        #region EVENTS

        public System.Action<ExpeditionData> onChooseExpedition;
        #endregion
        public void AddExpedition(ExpeditionData expedition)
        {
            var newPanel = expeditionPanelPool.Spawn<ExpeditionPanelView>();
            newPanel.SetExpedition(expedition);
            expeditionPanels.Add(newPanel);
            // A reused pooled panel still holds the handler from its earlier spawn, so it is removed
            // before being added again.
            newPanel.onChooseExpedition -= OnChooseExpedition;
            newPanel.onChooseExpedition += OnChooseExpedition;
        }

        public void SetExpeditions(IEnumerable<ExpeditionData> expeditions)
        {
            // Both the tracked list and the pool are emptied, so old panels are neither refreshed
            // nor shown alongside the new set.
            expeditionPanels.Clear();
            expeditionPanelPool.DespawnAll();
            foreach (var expedition in expeditions)
            {
                AddExpedition(expedition);
            }
        }

        /// <summary>
        /// Each panel reads GlobalGameData when it redraws, so calling this again picks up changed
        /// renown or clue counts.
        /// </summary>
        public void Refresh()
        {
            foreach (var expeditionPanel in expeditionPanels)
            {
                expeditionPanel.Refresh();
            }
        }

        private void OnChooseExpedition(ExpeditionData expedition)
        {
            onChooseExpedition?.Invoke(expedition);
        }
    }
}
