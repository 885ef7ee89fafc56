/*
 * Shows the expedition menu. On Show it hooks the list's choose event and the back button, redraws
 * the map pins, and fills and redraws the list from the saved available expeditions; Hide unhooks
 * both. Choices and back clicks are passed on through its own events.
 */
using BeastBreaker.Data;
using UnityEngine;
using UnityEngine.UI;
namespace BeastBreaker.UI
{
    /* Handles display logic for the whole expedition menu, both map and list */
    public class ExpeditionMenuView : MenuView
    {
        #region INSPECTOR

        [SerializeField] private ExpeditionListView expeditionList;
        [SerializeField] private ExpeditionMapView expeditionMap;
        [SerializeField] private Button backButton;
        
        #endregion

        #region EVENTS

        public System.Action<ExpeditionData> onChooseExpedition;
        public System.Action onNavigateBack;

        #endregion
        public override void Show()
        {
            base.Show();
            expeditionList.onChooseExpedition += OnChooseExpedition;

            backButton.onClick.AddListener(OnNavigateBack);
            
            expeditionMap.Refresh();
            
            // SetExpeditions only stores each expedition in a panel; the Refresh after it is what
            // draws them.
            expeditionList.SetExpeditions(GlobalGameData.I.avatarData.availableExpeditions);
            expeditionList.Refresh();
        }

        public override void Hide()
        {
            // Unhooking here pairs with the hooks in Show, so repeated Show and Hide cycles leave
            // one handler of each kind.
            base.Hide();
            
            expeditionList.onChooseExpedition -= OnChooseExpedition;

            backButton.onClick.RemoveListener(OnNavigateBack);
        }
        
        private void OnChooseExpedition(ExpeditionData expedition)
        {
            onChooseExpedition?.Invoke(expedition);
        }

        private void OnNavigateBack()
        {
            onNavigateBack?.Invoke();
        }
    }
}
