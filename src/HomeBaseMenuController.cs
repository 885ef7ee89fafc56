/*
 * Drives the home base menu flow: home base, expedition list, companion select, weapon select,
 * then the expedition scene. NavigateToMenu shows one menu and hides the rest, and each menu's
 * events move the flow forward or back. The chosen expedition is held here until a weapon is
 * picked and is then passed as scene data. Confirmed companions are written into the saved avatar
 * data.
 */
using System.Collections.Generic;
using BeastBreaker.Data;
using BeastBreaker.UI.WeaponSelection;
using UnityEngine;
namespace BeastBreaker.UI
{
    public class HomeBaseMenuController : MonoBehaviour, ISceneDataReceiver
    {
        #region INSPECTOR

        [SerializeField] private HomeBaseLocationsView homeBaseMenu;
        [SerializeField] private ExpeditionMenuView expeditionMenu;
        [SerializeField] private CompanionSelectMenuView companionSelectMenu;
        [SerializeField] private WeaponSelectMenuController weaponSelectMenuController;
        #endregion

        #region STATE
        
        private ExpeditionData selectedExpedition;

        private MenuView[] allMenus;

        #endregion

        #region UNITY FUNCTIONS

        private void Awake()
        {
            // A menu must be in this array for navigation to hide it. Awake then opens the home
            // base menu and hides the others.
            allMenus = new MenuView[] { homeBaseMenu, expeditionMenu, companionSelectMenu, weaponSelectMenuController};
            NavigateToHomeBaseMenu();
        }

        private void OnEnable()
        {
            homeBaseMenu.onNavigateToExpeditions += NavigateToExpeditionMenu;
            expeditionMenu.onNavigateBack += NavigateToHomeBaseMenu;
            expeditionMenu.onChooseExpedition += OnExpeditionChosen;
            companionSelectMenu.onConfirmCompanions += OnCompanionsConfirmed;
            companionSelectMenu.onNavigateBack += NavigateToExpeditionMenu;
            weaponSelectMenuController.onNavigateBack += NavigateToCompanionSelectMenu;
            weaponSelectMenuController.onWeaponSelected += OnWeaponSelected;
        }

        private void OnDisable()
        {
            homeBaseMenu.onNavigateToExpeditions -= NavigateToExpeditionMenu;
            expeditionMenu.onNavigateBack -= NavigateToHomeBaseMenu;
            expeditionMenu.onChooseExpedition -= OnExpeditionChosen;
            companionSelectMenu.onConfirmCompanions -= OnCompanionsConfirmed;
            companionSelectMenu.onNavigateBack -= NavigateToExpeditionMenu;
            weaponSelectMenuController.onNavigateBack -= NavigateToCompanionSelectMenu;
            weaponSelectMenuController.onWeaponSelected -= OnWeaponSelected;
        }
        #endregion
        #region NAVIGATION
        
        private void NavigateToMenu<T>() where T : MenuView
        {
            // Every menu gets Show or Hide on each navigation, and the overrides use these calls
            // to hook events and rebuild content, so a shown menu is rebuilt fresh. Matching uses
            // is, so a subclass of T would also be shown.
            foreach (var menu in allMenus)
            {
                if (menu is T)
                {
                    menu.Show();
                }
                else
                {
                    menu.Hide();
                }
            }
        }

        private void NavigateToHomeBaseMenu()
        {
            NavigateToMenu<HomeBaseLocationsView>();
        }

        private void NavigateToExpeditionMenu()
        {
            // Going back to the list drops any earlier pick, so only a pick made after this
            // reaches the scene transition.
            selectedExpedition = null;
            NavigateToMenu<ExpeditionMenuView>();
        }
        
        private void NavigateToCompanionSelectMenu()
        {
            NavigateToMenu<CompanionSelectMenuView>();
        }

        private void NavigateToWeaponSelectMenu()
        {
            NavigateToMenu<WeaponSelectMenuController>();
        }

        #endregion
        
        #region EVENT RESPONSE

        private void OnExpeditionChosen(ExpeditionData expedition)
        {
            selectedExpedition = expedition;

            NavigateToCompanionSelectMenu();
        }

        private void OnCompanionsConfirmed(CompanionData[] companions)
        {
            // The saved selection is replaced, not merged, before the weapon menu opens.
            GlobalGameData.I.avatarData.selectedCompanions.Clear();
            GlobalGameData.I.avatarData.selectedCompanions.AddRange(companions);
            
            NavigateToWeaponSelectMenu();
        }

        private void OnWeaponSelected()
        {
            TransitionToExpedition();
        }
        #endregion

        private void TransitionToExpedition()
        {
            SceneTransitioner.I.TransitionToScene(SceneTransitioner.SceneID.Expedition, selectedExpedition);
        }

        /// <summary>
        /// Any incoming scene data leads to the dining room tab; the data itself is not read.
        /// </summary>
        public void OnReceivedData(SceneData data)
        {
            homeBaseMenu.NavigateToLocation(HomeBaseLocation.DiningRoom);
        }
    }
}
