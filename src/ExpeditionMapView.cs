/*
 * Redraws the expedition map by asking every biome view in the inspector array to refresh its
 * pins.
 */
using UnityEngine;
namespace BeastBreaker.UI
{
    public class ExpeditionMapView : MonoBehaviour
    {
        #region INSPECTOR

        [SerializeField] private ExpeditionMapBiomeView[] biomeViews;

        #endregion
        public void Refresh()
        {
            foreach (var biomeView in biomeViews)
            {
                biomeView.Refresh();
            }
        }
    }
}
