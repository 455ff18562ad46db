// Stand-in for the Windows Phone 8 framework: the controls, input and image types that the
// app and its XAML use. The stand-in does no layout and draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        public double FontSize { get; set; }
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }

        internal override IEnumerable<UIElement> LogicalChildren
        {
            get
            {
                if (Content is UIElement)
                    yield return (UIElement)Content;
            }
        }
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        internal void OnClick()
        {
            if (Click != null)
                Click(this, new RoutedEventArgs());
        }
    }

    public class Panel : FrameworkElement
    {
        public IList<UIElement> Children { get; } = new List<UIElement>();

        internal override IEnumerable<UIElement> LogicalChildren
        {
            get { return Children; }
        }
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class Image : FrameworkElement
    {
        public ImageSource Source { get; set; }
    }

    public class TextBox : Control
    {
        private string text = "";

        /// <summary>
        /// Raises TextChanged whenever the text changes.
        /// </summary>
        public string Text
        {
            get { return text; }
            set
            {
                if (value == text)
                    return;
                text = value;
                if (TextChanged != null)
                    TextChanged(this, new TextChangedEventArgs());
            }
        }

        public TextAlignment TextAlignment { get; set; }
        public InputScope InputScope { get; set; }

        public event TextChangedEventHandler TextChanged;

        /// <summary>
        /// Sees each key before it is typed; a key marked handled is not typed.
        /// </summary>
        protected internal virtual void OnKeyDown(KeyEventArgs e)
        {
        }
    }

    public class TextChangedEventArgs : RoutedEventArgs
    {
    }

    public delegate void TextChangedEventHandler(object sender, TextChangedEventArgs e);
}

namespace System.Windows.Input
{
    /// <summary>
    /// Only some of the framework's keys are defined here, and their numeric values differ from the
    /// framework's; D0 to D9 are still consecutive, which ConsolePhone.Type relies on.
    /// </summary>
    public enum Key { None, Back, D0, D1, D2, D3, D4, D5, D6, D7, D8, D9, NumPad0, NumPad1, NumPad2, NumPad3, NumPad4, NumPad5, NumPad6, NumPad7, NumPad8, NumPad9, Unknown }

    public class KeyEventArgs : RoutedEventArgs
    {
        internal KeyEventArgs(Key key)
        {
            Key = key;
        }

        public Key Key { get; private set; }
        public bool Handled { get; set; }
    }

    public class InputScope
    {
        public IList Names { get; } = new List<InputScopeName>();
    }

    public class InputScopeName
    {
        public InputScopeNameValue NameValue { get; set; }
    }

    public enum InputScopeNameValue { TelephoneNumber }
}

namespace System.Windows.Media
{
    public abstract class ImageSource
    {
    }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapImage : ImageSource
    {
        public BitmapImage(Uri uriSource)
        {
            UriSource = uriSource;
        }

        public Uri UriSource { get; private set; }
    }
}
