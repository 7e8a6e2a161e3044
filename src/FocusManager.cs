using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace PesterOuya
{
    /// <summary>
    /// Moves the focus between the store buttons and through the product and receipt lists from
    /// the first game pad. UpdateFocus runs first in every Update and takes the pad's state, so
    /// the other Update methods of that frame see the same presses.
    /// </summary>
    public class FocusManager
    {
        public class ButtonMapping
        {
            public ButtonSprite Left;
            public ButtonSprite Right;
        }

        public class ClickEventArgs : EventArgs
        {
            public ButtonSprite Button;
        }

        public event EventHandler<ClickEventArgs> OnClick;
        public Dictionary<ButtonSprite, ButtonMapping> Mappings = new Dictionary<ButtonSprite, ButtonMapping>();
        public ButtonSprite SelectedButton;
        public int SelectedProductIndex = 0;
        public int SelectedReceiptIndex = 0;

        GamePadState currentState, previousState;

        bool Pressed(Buttons button)
        {
            return currentState.IsButtonDown(button) && previousState.IsButtonUp(button);
        }

        public void UpdateFocus()
        {
            previousState = currentState;
            currentState = GamePad.GetState(PlayerIndex.One);

            ButtonMapping mapping;
            if (SelectedButton != null && Mappings.TryGetValue(SelectedButton, out mapping))
            {
                if (Pressed(Buttons.DPadLeft) && mapping.Left != null)
                {
                    SelectedButton = mapping.Left;
                }
                else if (Pressed(Buttons.DPadRight) && mapping.Right != null)
                {
                    SelectedButton = mapping.Right;
                }
            }
            // The console's O button is pad A.
            if (Pressed(Buttons.A) && OnClick != null)
            {
                OnClick(this, new ClickEventArgs { Button = SelectedButton });
            }
        }

        // Up and down step through a list of count entries; the index never leaves 0..count-1.
        int StepIndex(int index, int count)
        {
            if (Pressed(Buttons.DPadUp))
            {
                index--;
            }
            if (Pressed(Buttons.DPadDown))
            {
                index++;
            }
            return Math.Max(0, Math.Min(index, count - 1));
        }

        public void UpdateProductFocus(int count)
        {
            SelectedProductIndex = StepIndex(SelectedProductIndex, count);
        }

        public void UpdateReceiptFocus(int count)
        {
            SelectedReceiptIndex = StepIndex(SelectedReceiptIndex, count);
        }

        public void UpdatePauseFocus(ButtonSprite pause)
        {
            if (Pressed(Buttons.Start))
            {
                SelectedButton = pause;
            }
        }
    }
}
