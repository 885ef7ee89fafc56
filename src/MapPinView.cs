/*
 * Controls one map pin's Image on the same object. SetVisible enables or disables just that
 * component and leaves the object active; SetColor tints it.
 */
using UnityEngine;
using UnityEngine.UI;
namespace BeastBreaker.UI
{
    public class MapPinView : MonoBehaviour
    {
        private Image image;

        private void Awake()
        {
            image = GetComponent<Image>();
        }

        public void SetVisible(bool visible)
        {
            image.enabled = visible;
        }

        public void SetColor(Color color)
        {
            image.color = color;
        }
    }
}
