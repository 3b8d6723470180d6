// Stand-in for the Windows Phone SDK (Microsoft.Phone), which no registry serves (see README.md):
// only the members that LoveQuotes and its phone side use. It holds state and draws nothing.
using System;
using System.Collections;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Navigation;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationFrame : FrameworkElement
    {
        public object Content { get; set; }
        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        // Opens the page's XAML in the app's assembly, creates its x:Class, shows it and raises Navigated, then Loaded.
        public void Navigate(Uri source)
        {
            // Navigation runs to its end inside this call, so Content already holds the new page
            // when Navigate returns. The phone's frame navigates asynchronously and raises
            // Navigated later.
            Application.Dispatch(() =>
            {
                var assembly = Application.Current.GetType().Assembly;
                var xaml = Application.GetResourceStream(new Uri("/" + assembly.GetName().Name + ";component" + source.OriginalString, UriKind.Relative));
                if (xaml == null)
                {
                    NavigationFailed?.Invoke(this, new NavigationFailedEventArgs());
                    return;
                }
                var page = (FrameworkElement)Activator.CreateInstance(assembly.GetType(XElement.Load(xaml.Stream).Attribute(XamlReader.X + "Class").Value));
                Content = page;
                Navigated?.Invoke(this, new NavigationEventArgs());
                page.RaiseLoaded();
            });
        }
    }

    public class PhoneApplicationPage : FrameworkElement
    {
        public object Content { get; set; }
        public Shell.ApplicationBar ApplicationBar { get; set; }
    }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode
    {
        Enabled,
        Disabled
    }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }
        public IdleDetectionMode UserIdleDetectionMode { get; set; }
        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
        public event EventHandler<ClosingEventArgs> Closing;

        // The phone's side raises the lifecycle events.
        public void RaiseLaunching()
        {
            Application.Dispatch(() => Launching?.Invoke(this, new LaunchingEventArgs()));
        }

        public void RaiseActivated()
        {
            Application.Dispatch(() => Activated?.Invoke(this, new ActivatedEventArgs()));
        }

        public void RaiseDeactivated()
        {
            Application.Dispatch(() => Deactivated?.Invoke(this, new DeactivatedEventArgs()));
        }

        public void RaiseClosing()
        {
            Application.Dispatch(() => Closing?.Invoke(this, new ClosingEventArgs()));
        }
    }

    public class ApplicationBar
    {
        public IList Buttons { get; } = new ArrayList();
    }

    public class ApplicationBarIconButton
    {
        public Uri IconUri { get; set; }
        public string Text { get; set; }
        public bool IsEnabled { get; set; } = true;
        public event EventHandler Click;

        // The phone's side taps the button; a disabled one ignores the tap.
        public void Tap()
        {
            if (IsEnabled)
                Application.Dispatch(() => Click?.Invoke(this, EventArgs.Empty));
        }
    }
}
