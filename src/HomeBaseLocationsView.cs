/*
 * Shows the home base screen with one sub-menu per location. NavigateToLocation keeps at most one
 * location menu object active and remembers which location is current. Tab clicks call it, and the
 * read mail button raises onNavigateToExpeditions. The tab and mail hooks live only while this
 * object is enabled, so a hidden menu ignores both.
 */
using UnityEngine;
using UnityEngine.UI;
namespace BeastBreaker.UI
{
    /* Handles displaying the HomeBase menu with all it's tabs. And then the logic for the mail and navigating from map menu to the list menu etc */
    public class HomeBaseLocationsView : MenuView
    {
        #region INSPECTOR

        [SerializeField] private HomeBaseLocationTabsView locationButtons;
        [SerializeField] private GameObject hearthMenu;
        [SerializeField] private GameObject diningRoomMenu;
        [SerializeField] private GameObject kitchenMenu;
        [SerializeField] private GameObject workshopMenu;

        [SerializeField] private Button readMailButton;
        #endregion

        #region EVENTS

        public System.Action onNavigateToExpeditions;
        #endregion

        #region STATE
        private HomeBaseLocation currLocation;
        private GameObject currMenu;
        #endregion
        
        public void NavigateToLocation(HomeBaseLocation location)
        {
            // Choosing the current location again does nothing, so its menu is not toggled off and
            // on.
            if (currLocation != location)
            {
                // The previous menu is turned off before the new one is picked, so switching from
                // Hearth to Kitchen leaves only the kitchen menu on.
                if (currMenu != null)
                {
                    currMenu.SetActive(false);
                }

                currLocation = location;
                switch (location)
                {
                    case HomeBaseLocation.Hearth:
                        currMenu = hearthMenu;
                        break;
                    case HomeBaseLocation.DiningRoom:
                        currMenu = diningRoomMenu;
                        break;
                    case HomeBaseLocation.Kitchen:
                        currMenu = kitchenMenu;
                        break;
                    case HomeBaseLocation.Workshop:
                        currMenu = workshopMenu;
                        break;
                    // Any other value, such as None, leaves every location menu off but is still
                    // stored as the current location.
                    default:
                        currMenu = null;
                        break;
                }

                if (currMenu != null)
                {
                    currMenu.SetActive(true);
                }
            }
        }

        /// <summary>
        /// The field starts at the enum default, None, so this call turns the hearth menu on.
        /// </summary>
        private void Awake()
        {
            NavigateToLocation(HomeBaseLocation.Hearth);
        }

        private void OnEnable()
        {
            locationButtons.onChooseLocation += NavigateToLocation;
            readMailButton.onClick.AddListener(OnNavigateToExpeditions);
        }

        private void OnDisable()
        {
            locationButtons.onChooseLocation -= NavigateToLocation;
            readMailButton.onClick.RemoveListener(OnNavigateToExpeditions);
        }

        private void OnNavigateToExpeditions()
        {
            onNavigateToExpeditions?.Invoke();
        }
    }
}
