// Stand-in for UnityEngine.UI: texts, images, buttons and input fields keep their values; a click reaches a
// button's listeners only while it is active and interactable (the player checks both).
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        [SerializeField] Color colorValue = Color.white;
        [SerializeField] Material materialValue;

        public Color color { get { return colorValue; } set { colorValue = value; } }
        /// <summary>
        /// An unset material reads as null in this stub, whereas Unity's Graphic falls back to its
        /// default material.
        /// </summary>
        public virtual Material material { get { return materialValue; } set { materialValue = value; } }
    }

    public class Text : Graphic
    {
        [SerializeField] string textValue = string.Empty;
        [SerializeField] int fontSizeValue = 14;
        [SerializeField] TextAnchor alignmentValue;
        [SerializeField] bool bestFit;

        public virtual string text { get { return textValue; } set { textValue = value ?? string.Empty; } }
        public int fontSize { get { return fontSizeValue; } set { fontSizeValue = value; } }
        public TextAnchor alignment { get { return alignmentValue; } set { alignmentValue = value; } }
        public bool resizeTextForBestFit { get { return bestFit; } set { bestFit = value; } }
    }

    public class Image : Graphic
    {
        [SerializeField] Sprite spriteValue;
        [SerializeField] float fillAmountValue = 1;

        public Sprite sprite { get { return spriteValue; } set { spriteValue = value; } }
        public float fillAmount { get { return fillAmountValue; } set { fillAmountValue = Math.Max(0, Math.Min(1, value)); } }
    }

    public class Selectable : MonoBehaviour
    {
        protected enum SelectionState { Normal, Highlighted, Pressed, Selected, Disabled }

        [SerializeField] bool interactableValue = true;

        public bool interactable
        {
            get { return interactableValue; }
            set
            {
                if (interactableValue == value) return;
                interactableValue = value;
                DoStateTransition(value ? SelectionState.Normal : SelectionState.Disabled, false);
            }
        }

        protected virtual void Awake() { }

        protected virtual void DoStateTransition(SelectionState state, bool instant) { }
    }

    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] ButtonClickedEvent clickEvent = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return clickEvent; } set { clickEvent = value; } }
    }

    public class InputField : Selectable
    {
        [SerializeField] string textValue = string.Empty;

        public string text { get { return textValue; } set { textValue = value ?? string.Empty; } }
    }

    public class Shadow : MonoBehaviour
    {
        [SerializeField] Color effectColorValue;

        public Color effectColor { get { return effectColorValue; } set { effectColorValue = value; } }
    }

    public class Outline : Shadow { }

    public class VerticalLayoutGroup : MonoBehaviour
    {
        [SerializeField] float spacingValue;

        public float spacing { get { return spacingValue; } set { spacingValue = value; } }
    }

    public class GridLayoutGroup : MonoBehaviour
    {
        [SerializeField] Vector2 cellSizeValue = new Vector2(100, 100);

        public Vector2 cellSize { get { return cellSizeValue; } set { cellSizeValue = value; } }
    }
}
