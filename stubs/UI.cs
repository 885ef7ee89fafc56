// A stand-in for Unity's uGUI package (UnityEngine.UI, UnityEngine.EventSystems) and its
// TextMeshPro package (TMPro), written from what the game's scripts call. Not Unity's own code.
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Toggle : Selectable
    {
        public ToggleGroup group;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        [SerializeField] private bool on;

        public bool isOn
        {
            get => on;
            set => Set(value, true);
        }

        public void SetIsOnWithoutNotify(bool value) => Set(value, false);

        private void Set(bool value, bool notify)
        {
            if (on == value)
            {
                return;
            }

            on = value;
            // Unity also requires the toggle and its group to be active and enabled, and keeps the
            // last toggle on when the group disallows switching off. This stub checks neither.
            if (on && group != null)
            {
                group.TurnOthersOff(this, notify);
            }

            if (notify)
            {
                onValueChanged.Invoke(on);
            }
        }
    }

    /// <summary>Turning one of its active toggles on turns the others off.</summary>
    public class ToggleGroup : Behaviour
    {
        internal void TurnOthersOff(Toggle toggle, bool notify)
        {
            foreach (var other in Object.FindObjectsOfType<Toggle>().Where(x => x.group == this && x != toggle))
            {
                if (notify)
                {
                    other.isOn = false;
                }
                else
                {
                    other.SetIsOnWithoutNotify(false);
                }
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.UI.Graphic
    {
        public string text = "";
    }
}
