/*
 * Shows one companion entry in the selection list: a name (or "LOCKED"), a selected marker and a
 * button that reports the stored companion through onCompanionChosen when clicked.
 * SetCompanionData must run before any click, since the click handler is attached there.
 */
using System;
using BeastBreaker.Data;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
namespace BeastBreaker.UI
{
    public class AvailableCompanionView : MonoBehaviour
    {
        #region INSPECTOR
        [SerializeField] private TMP_Text nameLabel;
        [SerializeField] private GameObject selectedLabel;
        [SerializeField] private Button button;
        #endregion
        public CompanionData companionData { get; private set; }

        #region EVENTS
        public Action<CompanionData> onCompanionChosen;
        #endregion

        public void SetCompanionData(CompanionData companion, bool isSelected, bool isLocked)
        {
            companionData = companion;
            // A locked companion shows no name and gets a disabled button, so it cannot be
            // reported as chosen.
            nameLabel.text = isLocked ? "LOCKED" : companion.displayName;
            button.interactable = !isLocked;
            SetIsSelected(isSelected);

            // Clearing first keeps a reused view from collecting one more click handler each time
            // it is set up.
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(OnButtonClicked);
        }

        public void SetIsSelected(bool isSelected)
        {
            selectedLabel.SetActive(isSelected);
        }

        private void OnButtonClicked()
        {
            onCompanionChosen?.Invoke(companionData);
        }
    }
}
