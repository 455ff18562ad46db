// Stand-in for the Windows Phone 8 framework: pages, the navigation frame and the application
// service that the app uses.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : ContentControl
    {
        public NavigationService NavigationService { get; internal set; }
        public NavigationContext NavigationContext { get; internal set; }

        protected internal virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }
    }

    /// <summary>
    /// Shows one page at a time and keeps the pages left behind on a back stack.
    /// </summary>
    public class PhoneApplicationFrame : ContentControl
    {
        private readonly Stack<NavigationEventArgs> backStack = new Stack<NavigationEventArgs>();
        private NavigationEventArgs current;

        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        public bool CanGoBack
        {
            get { return backStack.Count > 0; }
        }

        /// <summary>
        /// Makes a new instance of the page whose XAML file the uri names and shows it, with the
        /// uri's query as its QueryString.
        /// </summary>
        public bool Navigate(Uri source)
        {
            // The phone's frame navigates asynchronously; this one builds the page, shows it and
            // runs OnNavigatedTo before Navigate returns, and a failed load raises
            // NavigationFailed at once and returns false.
            string[] parts = source.OriginalString.Split('?');
            PhoneApplicationPage page;
            try
            {
                page = (PhoneApplicationPage)Activator.CreateInstance(XamlLoader.ClassOf(new Uri(parts[0], UriKind.Relative)));
            }
            catch (Exception e)
            {
                if (NavigationFailed != null)
                    NavigationFailed(this, new NavigationFailedEventArgs(source, e));
                return false;
            }
            Dictionary<string, string> query = new Dictionary<string, string>();
            if (parts.Length > 1)
            {
                foreach (string pair in parts[1].Split('&'))
                {
                    string[] keyValue = pair.Split('=', 2);
                    query[Uri.UnescapeDataString(keyValue[0])] = keyValue.Length > 1 ? Uri.UnescapeDataString(keyValue[1]) : "";
                }
            }
            page.NavigationContext = new NavigationContext(query);
            page.NavigationService = new NavigationService(this);
            if (current != null)
                backStack.Push(current);
            Show(new NavigationEventArgs(page, source));
            return true;
        }

        /// <summary>
        /// Shows the previous page again, the same instance.
        /// </summary>
        public void GoBack()
        {
            Show(backStack.Pop());
        }

        /// <summary>
        /// Shows the current page again, the same instance, as on a return from another app.
        /// </summary>
        internal void Resume()
        {
            Show(current);
        }

        private void Show(NavigationEventArgs e)
        {
            current = e;
            Content = e.Content;
            if (Navigated != null)
                Navigated(this, e);
            ((PhoneApplicationPage)e.Content).OnNavigatedTo(e);
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public class PhoneApplicationService
    {
        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ClosingEventArgs> Closing;
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;

        internal void Launch()
        {
            if (Launching != null)
                Launching(this, new LaunchingEventArgs());
        }

        internal void SwitchAway()
        {
            if (Deactivated != null)
                Deactivated(this, new DeactivatedEventArgs());
            if (Activated != null)
                Activated(this, new ActivatedEventArgs());
        }

        internal void Close()
        {
            if (Closing != null)
                Closing(this, new ClosingEventArgs());
        }
    }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The phone's ActivatedEventArgs also tells whether the app instance was preserved; this one
    /// carries nothing.
    /// </summary>
    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }
}

namespace System.Windows.Navigation
{
    public sealed class NavigationService
    {
        private readonly Microsoft.Phone.Controls.PhoneApplicationFrame frame;

        internal NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public bool Navigate(Uri source)
        {
            return frame.Navigate(source);
        }

        public void GoBack()
        {
            frame.GoBack();
        }
    }

    public sealed class NavigationContext
    {
        internal NavigationContext(IDictionary<string, string> queryString)
        {
            QueryString = queryString;
        }

        public IDictionary<string, string> QueryString { get; private set; }
    }

    public class NavigationEventArgs : EventArgs
    {
        internal NavigationEventArgs(object content, Uri uri)
        {
            Content = content;
            Uri = uri;
        }

        public object Content { get; private set; }
        public Uri Uri { get; private set; }
    }

    public class NavigationFailedEventArgs : EventArgs
    {
        internal NavigationFailedEventArgs(Uri uri, Exception exception)
        {
            Uri = uri;
            Exception = exception;
        }

        public Uri Uri { get; private set; }
        public Exception Exception { get; private set; }
    }
}
