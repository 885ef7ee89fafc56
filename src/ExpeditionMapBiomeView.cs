/*
 * Shows the map pins of one biome. Each pin whose index matches an available expedition in this
 * biome is lit and tinted with that expedition's pin color.
 */
using System.Linq;
using BeastBreaker.Data;
using UnityEngine;
namespace BeastBreaker.UI
{
    public class ExpeditionMapBiomeView : MonoBehaviour
    {
        #region INSPECTOR

        [SerializeField] private BiomeData biome;
        #endregion

        #region STATE
        private MapPinView[] pins;
        #endregion
        
        private void Awake()
        {
            // Inactive children are included, so a pin keeps the same array index whether or not
            // it is currently shown.
            pins = GetComponentsInChildren<MapPinView>(true);
        }

        public void Refresh()
        {
            for (int i = 0; i < pins.Length; i++)
            {
                var expedition = GlobalGameData.I.avatarData.availableExpeditions.FirstOrDefault(x =>
                    x.biome == biome && x.pinIndex == i);
                pins[i].SetVisible(expedition != null);
                pins[i].SetColor(expedition != null ? expedition.pinColor : Color.white);
            }
        }
    }
}
