/*
 * Shows one companion slot. A null companion shows the empty slot label; any other shows its name
 * and ability description. The stored companionData lets the companion menu find a slot by its
 * companion or by null.
 */
using BeastBreaker.Data;
using TMPro;
using UnityEngine;
namespace BeastBreaker.UI
{
    public class SelectedCompanionView : MonoBehaviour
    {
        #region INSPECTOR
        [SerializeField] private GameObject emptySlotLabel;
        [SerializeField] private GameObject infoParent;
        [SerializeField] private TMP_Text nameLabel;
        [SerializeField] private TMP_Text descriptionLabel;
        #endregion
        public CompanionData companionData { get; private set; }
        public void SetCompanionData(CompanionData companion)
        {
            companionData = companion;
            infoParent.SetActive(companion != null);
            emptySlotLabel.SetActive(companion == null);
            // Labels are only written for a companion. On null they keep their old text, but it
            // sits under the hidden info parent.
            if (companion != null)
            {
                nameLabel.text = companion.displayName;
                descriptionLabel.text = companion.abilityDescription;
            }
        }
    }
}
