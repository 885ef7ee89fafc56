/*
 * Turns clicks on the four home base tab buttons into onChooseLocation calls that carry the
 * matching HomeBaseLocation value.
 */
using UnityEngine;
using UnityEngine.UI;
namespace BeastBreaker.UI
{
    /* Handles button state logic and switching things from one one other */
    public class HomeBaseLocationTabsView : MonoBehaviour
    {
        #region INSPECTOR

        [SerializeField] private Button hearthButton;
        [SerializeField] private Button diningRoomButton;
        [SerializeField] private Button kitchenButton;
        [SerializeField] private Button workshopButton;
        #endregion
        #region EVENTS

        public System.Action<HomeBaseLocation> onChooseLocation;
        #endregion


        /// <summary>
        /// Listeners exist only while the tabs are enabled. OnDisable removes the same method
        /// groups, so enable and disable cycles do not stack listeners.
        /// </summary>
        private void OnEnable()
        {
            hearthButton.onClick.AddListener(OnHearthButtonClicked);
            diningRoomButton.onClick.AddListener(OnDiningRoomButtonClicked);
            kitchenButton.onClick.AddListener(OnKitchenButtonClicked);
            workshopButton.onClick.AddListener(OnWorkshopButtonClicked);
        }

        private void OnDisable()
        {
            hearthButton.onClick.RemoveListener(OnHearthButtonClicked);
            diningRoomButton.onClick.RemoveListener(OnDiningRoomButtonClicked);
            kitchenButton.onClick.RemoveListener(OnKitchenButtonClicked);
            workshopButton.onClick.RemoveListener(OnWorkshopButtonClicked);
        }

        /// <summary>
        /// Each handler calls onChooseLocation without a null check, so it needs a subscriber;
        /// HomeBaseLocationsView hooks in while it is enabled.
        /// </summary>
        private void OnHearthButtonClicked()
        {
            onChooseLocation.Invoke(HomeBaseLocation.Hearth);
        }
        
        private void OnDiningRoomButtonClicked()
        {
            onChooseLocation.Invoke(HomeBaseLocation.DiningRoom);
        }
        
        private void OnKitchenButtonClicked()
        {
            onChooseLocation.Invoke(HomeBaseLocation.Kitchen);
        }
        
        private void OnWorkshopButtonClicked()
        {
            onChooseLocation.Invoke(HomeBaseLocation.Workshop);
        }
    }
}
