// Stand-in for Silverlight's System.Windows on the phone, which no registry serves (see README.md):
// only the members that LoveQuotes and its phone side use. It holds state and draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using System.Windows.Resources;

namespace System.Windows
{
    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }
        public UIElement RootVisual { get; set; }
        public Interop.SilverlightHost Host { get; } = new Interop.SilverlightHost();
        public IList ApplicationLifetimeObjects { get; } = new List<object>();
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        // Opens the embedded resource Name of the assembly that "/Assembly;component/Name" names; null when it has none.
        public static StreamResourceInfo GetResourceStream(Uri uriResource)
        {
            var parts = uriResource.OriginalString.TrimStart('/').Split(";component/");
            var stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]);
            return stream == null ? null : new StreamResourceInfo(stream);
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlReader.Build(component, XElement.Load(GetResourceStream(resourceLocator).Stream), component);
        }

        // Runs app code as the phone does: what it throws raises UnhandledException, and goes on unless a handler set Handled.
        internal static void Dispatch(Action handler)
        {
            try
            {
                handler();
            }
            catch (Exception ex)
            {
                var e = new ApplicationUnhandledExceptionEventArgs(ex);
                Current.UnhandledException?.Invoke(Current, e);
                if (!e.Handled)
                    throw;
            }
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex)
        {
            ExceptionObject = ex;
        }

        public Exception ExceptionObject { get; private set; }
        public bool Handled { get; set; }
    }

    public class UIElement
    {
    }

    public class FrameworkElement : UIElement
    {
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();

        public event RoutedEventHandler Loaded;
        // Nothing on the stand-in unloads a page.
        public event RoutedEventHandler Unloaded { add { } remove { } }

        public object FindName(string name)
        {
            return Names.TryGetValue(name, out var element) ? element : null;
        }

        internal void RaiseLoaded()
        {
            Loaded?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public static class MessageBox
    {
        /// <summary>
        /// The phone's MessageBox.Show opens a dialog and returns a MessageBoxResult. This one only
        /// writes the text to standard output and returns nothing, which is how the phone's side
        /// and the tests read messages.
        /// </summary>
        public static void Show(string messageBoxText)
        {
            Console.WriteLine(messageBoxText);
        }
    }

    // Holds the text, so the phone's side can read it back.
    public static class Clipboard
    {
        static string text;

        public static void SetText(string text)
        {
            Clipboard.text = text;
        }

        public static string GetText()
        {
            return text;
        }
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }
}

namespace System.Windows.Resources
{
    public class StreamResourceInfo
    {
        public StreamResourceInfo(Stream stream)
        {
            Stream = stream;
        }

        public Stream Stream { get; private set; }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
    }

    public class NavigationFailedEventArgs : EventArgs
    {
    }
}

namespace System.Windows.Controls
{
    public class Panel : FrameworkElement
    {
        public IList Children { get; } = new List<UIElement>();
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class ScrollViewer : FrameworkElement
    {
        public object Content { get; set; }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }
}
