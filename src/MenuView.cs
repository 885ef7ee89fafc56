/*
 * Base for the switchable menus: Show and Hide activate or deactivate the menu's game object.
 */
using UnityEngine;
namespace BeastBreaker.UI
{
    public abstract class MenuView : MonoBehaviour
    {
        public virtual void Show()
        {
            gameObject.SetActive(true);
        }

        public virtual void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
