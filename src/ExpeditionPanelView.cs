/*
 * Draws one expedition panel in one of three states, tested in order: too little renown, too few
 * clues, or unlocked with location, title and description. SetExpedition only stores the data.
 * Refresh reads it together with the saved avatar data and switches the three areas so exactly one
 * is active. The prepare button reports the stored expedition through onChooseExpedition while the
 * panel is enabled.
 */
using System;
using BeastBreaker.Data;
using UnityEngine;
using UnityEngine.UI;
namespace BeastBreaker.UI
{
    public class ExpeditionPanelView : MonoBehaviour
    {
        [SerializeField] private GameObject notEnoughCluesArea;
        [SerializeField] private Text notEnoughCluesDescription;
        [SerializeField] private Text notEnoughCluesCounter;
        
        [SerializeField] private GameObject notEnoughRenownArea;
        [SerializeField] private Text notEnoughRenownText;
        
        [SerializeField] private GameObject unlockedExpeditionArea;
        [SerializeField] private Text locationText;
        [SerializeField] private Text titleText;
        [SerializeField] private Text descriptionText;
        [SerializeField] private Button prepareButton;

        [SerializeField] private MapPinView pinView;
        
        private ExpeditionData expedition;

        public Action<ExpeditionData> onChooseExpedition;
        
        public void SetExpedition(ExpeditionData expedition)
        {
            this.expedition = expedition;
        }

        public void Refresh()
        {
            pinView.SetColor(expedition.pinColor);
            //if renown level is too low
            if (!expedition.HasEnoughRenown(GlobalGameData.I.avatarData))
            {
                unlockedExpeditionArea.SetActive(false);
                notEnoughCluesArea.SetActive(false);
                notEnoughRenownArea.SetActive(true);
                notEnoughRenownText.text = $"Unlocked at Renown Level {expedition.quest.renownRequired}";
            }
            //if there arent enough clues
            else if (!expedition.HasFoundEnoughClues())
            {
                unlockedExpeditionArea.SetActive(false);
                notEnoughRenownArea.SetActive(false);
                notEnoughCluesArea.SetActive(true);
                // The text list is indexed by clues found. With 1 of 3 clues, entry 1 is shown, so
                // the list needs one entry for each count below cluesRequired.
                notEnoughCluesDescription.text = expedition.quest.descriptionWhileMissingClues[expedition.cluesFound];
                notEnoughCluesCounter.text = $"{expedition.cluesFound} / {expedition.quest.cluesRequired} Clues Found";
            }
            else
            {
                notEnoughRenownArea.SetActive(false);
                notEnoughCluesArea.SetActive(false);
                unlockedExpeditionArea.SetActive(true);
                locationText.text = $"{expedition.biome.name} / {expedition.locationName}";
                // Without a quest, the beast's display name serves as the title.
                titleText.text = expedition.quest != null ? expedition.quest.name : expedition.beast.displayName;
                descriptionText.text = expedition.description;
            }
        }

        /// <summary>
        /// Hooking in OnEnable and unhooking in OnDisable ties the listener to the panel's active
        /// state, so an inactive panel reports no clicks and re-enabling does not add a second
        /// listener.
        /// </summary>
        private void OnEnable()
        {
            prepareButton.onClick.AddListener(OnClickPrepareButton);
        }

        private void OnDisable()
        {
            prepareButton.onClick.RemoveListener(OnClickPrepareButton);
        }

        private void OnClickPrepareButton()
        {
            onChooseExpedition?.Invoke(expedition);
        }
    }
}
