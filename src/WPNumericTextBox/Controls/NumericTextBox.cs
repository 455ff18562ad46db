/*
 * Restricts a text box to digit entry. The constructor requests the telephone-number keyboard, and
 * key presses outside the allowed list are flagged as handled.
 */
using System.Windows.Controls;
using System.Windows.Input;
using System;

namespace WPNumericTextBox.Controls
{
    public class NumericTextBox : TextBox
    {       
        /// <summary>
        /// Create a new textbox with only numeric input.
        /// </summary>
        public NumericTextBox()
        {
            this.InputScope = new InputScope();
            this.InputScope.Names.Add(new InputScopeName { NameValue = InputScopeNameValue.TelephoneNumber });
        }

        /// <summary>
        /// This member overrides TextBox.OnKeyDown.
        /// </summary>
        /// <param name="e">KeyEventArgs</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Any key not found in numeric is marked handled before the base handler runs; Back is
            // in the list so digits can still be erased.
            if (Array.IndexOf<Key>(numeric, e.Key) == -1)
                e.Handled = true;
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Both top-row and numeric-pad digits are accepted.
        /// </summary>
        private readonly Key[] numeric = new Key[]{
            Key.Back,
            Key.D0,
            Key.D1,
            Key.D2,
            Key.D3,
            Key.D4,
            Key.D5,
            Key.D6,
            Key.D7,
            Key.D8,
            Key.D9,
            Key.NumPad0,
            Key.NumPad1,
            Key.NumPad2,
            Key.NumPad3,
            Key.NumPad4,
            Key.NumPad5,
            Key.NumPad6,
            Key.NumPad7,
            Key.NumPad8,
            Key.NumPad9
        };
    }
}
