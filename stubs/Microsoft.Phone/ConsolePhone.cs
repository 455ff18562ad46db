// Stand-in for the handset: runs a phone app on a console. It prints what the screen shows
// after every command and takes one command a line: tap NAME, type NAME TEXT, back, switch.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace Microsoft.Phone
{
    public static class ConsolePhone
    {
        private static TextReader input;
        private static TextWriter output;

        /// <summary>
        /// Launches the app on the frame at the start page, then plays the commands read from the
        /// reader until the input ends, the app closes or an exception is left unhandled.
        /// </summary>
        public static void Run(PhoneApplicationFrame frame, Uri startPage, TextReader reader, TextWriter writer)
        {
            input = reader;
            output = writer;
            PhoneApplicationService service = Application.Current.ApplicationLifetimeObjects.OfType<PhoneApplicationService>().First();
            if (!Do(() => { service.Launch(); frame.Navigate(startPage); }))
                return;
            while (true)
            {
                PrintScreen();
                string line = input.ReadLine();
                if (line == null)
                    return;
                string[] words = line.Split(' ', 3);
                string name = words.Length > 1 ? words[1] : "";
                Button button = Shown<Button>(name);
                TextBox box = Shown<TextBox>(name);
                Action action;
                if (words[0] == "tap" && button != null)
                    action = button.OnClick;
                else if (words[0] == "type" && box != null)
                    action = () => Type(box, words.Length > 2 ? words[2] : "");
                else if (words[0] == "switch")
                    action = () => { service.SwitchAway(); frame.Resume(); };
                else if (words[0] == "back" && frame.CanGoBack)
                    action = frame.GoBack;
                else if (words[0] == "back")
                {
                    service.Close();
                    output.WriteLine("app closed");
                    return;
                }
                else
                {
                    output.WriteLine(words[0] == "tap" || words[0] == "type" ? "not on the screen: " + name : "unknown command: " + line);
                    continue;
                }
                if (!Do(action))
                    return;
            }
        }

        /// <summary>
        /// Shows a message box: prints its caption and text and reads the answer, ok or cancel.
        /// </summary>
        internal static MessageBoxResult Ask(string caption, string text, MessageBoxButton button)
        {
            output.WriteLine("[" + caption + "] " + text + (button == MessageBoxButton.OK ? " (ok)" : " (ok/cancel)"));
            return input.ReadLine() == "ok" ? MessageBoxResult.OK : MessageBoxResult.Cancel;
        }

        /// <summary>
        /// Runs the app's code; an exception goes to Application.UnhandledException, and one
        /// left unhandled ends the app.
        /// </summary>
        private static bool Do(Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception e)
            {
                if (Application.Current.Handle(e))
                    return true;
                output.WriteLine("unhandled exception, app ended: " + e.GetType().Name + ": " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Presses a key for each character: digits are D0 to D9, as the on-screen keyboard sends
        /// them, and '<' is Back. A key left unhandled edits the text.
        /// </summary>
        private static void Type(TextBox box, string text)
        {
            foreach (char c in text)
            {
                Key key = c >= '0' && c <= '9' ? Key.D0 + (c - '0') : c == '<' ? Key.Back : Key.Unknown;
                KeyEventArgs e = new KeyEventArgs(key);
                box.OnKeyDown(e);
                if (e.Handled)
                    continue;
                box.Text = key == Key.Back ? box.Text.Substring(0, Math.Max(0, box.Text.Length - 1)) : box.Text + c;
            }
        }

        private static T Shown<T>(string name) where T : FrameworkElement
        {
            return Shown(Application.Current.RootVisual).OfType<T>().FirstOrDefault(element => element.Name == name);
        }

        /// <summary>
        /// The element and the elements it holds, in order, leaving out collapsed ones.
        /// </summary>
        private static IEnumerable<UIElement> Shown(UIElement element)
        {
            if (element == null || element.Visibility == Visibility.Collapsed)
                yield break;
            yield return element;
            foreach (UIElement child in element.LogicalChildren)
            {
                foreach (UIElement shown in Shown(child))
                    yield return shown;
            }
        }

        private static void PrintScreen()
        {
            output.WriteLine("----");
            foreach (FrameworkElement element in Shown(Application.Current.RootVisual))
            {
                string line = element.GetType().Name + (element.Name == null ? "" : " " + element.Name);
                if (element is TextBlock)
                    line += ": " + ((TextBlock)element).Text;
                else if (element is TextBox)
                    line += ": " + ((TextBox)element).Text;
                else if (element is Image && ((Image)element).Source is BitmapImage)
                    line += ": " + ((BitmapImage)((Image)element).Source).UriSource.OriginalString;
                else if (element is ContentControl && ((ContentControl)element).Content is string)
                    line += ": " + ((ContentControl)element).Content;
                if (element is Button && !double.IsNaN(element.Width))
                    line += " (width " + element.Width + ")";
                output.WriteLine(line);
            }
        }
    }
}
