/*
 * Turns touches on one body part of the current character into reactions. Start sizes and places
 * the touch area for the current character, and does so again on every CharacterChanged event;
 * OnDestroy unsubscribes. A tap that was not a drag triggers Hover, Touch or StrokeBody depending
 * on the part, and a press while the character is Pointing calls Open. A drag accumulates distance
 * and fires one stroke at 300 and one more at 3000 per drag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Bindings;
using Collections;
using StringTables;

namespace Bradario.PotionMaker.GUI
{
    public sealed class CharacterTouchProxy : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler, IPointerClickHandler
    {
        public enum TouchPart
        {
            Top = 0,
            Middle = 1,
            Bottom = 2
        };

        public WorldBehaviour world;
        public TouchPart part;
        float dragDistance;
        bool stroked;
        bool doubleStroked;

        #region "Monobehaviour"

        [Lifecycle]
        void Start()
        {
            var city = SessionManager.Instance().State();
            city.CharacterChanged += this.MatchPosition;
            this.MatchPosition(city, System.EventArgs.Empty);
        }

        [Lifecycle]
        void OnDestroy()
        {
            SessionManager.Instance().State().CharacterChanged -= this.MatchPosition;
        }

        #endregion

        /// <summary>
        /// The layout is chosen by comparing the character name with two cached strings. A null
        /// name or any other name leaves the rect unchanged, and the Middle part is never resized
        /// here, so it keeps its authored rect.
        /// </summary>
        void MatchPosition(object sender, System.EventArgs args)
        {
            var city = SessionManager.Instance().State();
            var expression = city.Character.Name;

            if (null == expression)
                return;

            if (expression == StringTable.GetCachedString428())
            {
                switch (part)
                {
                    case TouchPart.Top:
                        {
                            this.SetRect(0, 14, 320, 406);
                            break;
                        }
                    case TouchPart.Bottom:
                        {
                            this.SetRect(0, -87, 250, 150);
                            break;
                        }
                }
            }
            else if (expression == StringTable.GetCachedString429())
            {
                switch (part)
                {
                    case TouchPart.Top:
                        {
                            this.SetRect(0, 57, 320, 492);
                            break;
                        }
                    case TouchPart.Bottom:
                        {
                            this.SetRect(0, -64, 200, 150);
                            break;
                        }
                }
            }
        }

        void SetRect(int x, int y, int width, int height)
        {
            // The values go into anchoredPosition and sizeDelta, so they are relative to the
            // anchors set on the object.
            var rectTransform = base.GetComponent<RectTransform>();
            rectTransform.anchoredPosition = new Vector2(x, y);
            rectTransform.sizeDelta = new Vector2(width, height);
        }

        #region "Interfaces"

        public void OnBeginDrag(PointerEventData eventData)
        {
            // Resetting here lets each drag gesture fire its stroke and its double stroke once
            // each.
            this.dragDistance = 0f;
            this.stroked = false;
            this.doubleStroked = false;
        }

        public void OnDrag(PointerEventData eventData)
        {
            // Distance is the sum of the lengths of each event's delta, so a back-and-forth rub
            // counts in full even if the pointer ends where it began. For example, ten moves of 40
            // pixels reach 400 and fire the first stroke.
            dragDistance += eventData.delta.magnitude;

            if (false == stroked)
            {
                if (dragDistance > 300.0f)
                {
                    stroked = true;
                    if (TouchPart.Bottom == this.part)
                        this.world.GetCurrentCharacter().StrokeBody();
                    else
                        this.world.GetCurrentCharacter().Stroke();
                }
            }

            if (false == doubleStroked)
            {
                // Both checks run on the same event, so one large delta that jumps past 3000 fires
                // the stroke and the double stroke together. On the Bottom part both reactions are
                // StrokeBody.
                if (dragDistance > 3000.0f)
                {
                    doubleStroked = true;
                    if (TouchPart.Bottom == this.part)
                        this.world.GetCurrentCharacter().StrokeBody();
                    else
                        this.world.GetCurrentCharacter().DoubleStroke();
                }
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {

        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (this.world.GetCurrentCharacter().Pointing)
                this.world.GetCurrentCharacter().Open();
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // Clicks that end a drag are ignored, so a stroke does not also count as a tap.
            if (false == eventData.dragging)
            {
                switch (this.part)
                {
                    case TouchPart.Top: this.world.GetCurrentCharacter().Hover(); break;
                    case TouchPart.Middle: this.world.GetCurrentCharacter().Touch(); break;
                    case TouchPart.Bottom: this.world.GetCurrentCharacter().StrokeBody(); break;
                }
            }
        }

        #endregion
    }
}
