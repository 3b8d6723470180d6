// The phone's part: starts LoveQuotes on the stand-in and prints its screen, then each line of
// standard input taps the app bar button of that text, or is deactivate or activate.
using System;
using System.Linq;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using LoveQuotes;

var app = new App();
// Launching runs before the first navigation, in the same order the tests use.
PhoneApplicationService.Current.RaiseLaunching();
app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
var page = (PhoneApplicationPage)app.RootFrame.Content;
// Cast is deferred, so each use reads the bar's buttons and their current IsEnabled.
var buttons = page.ApplicationBar.Buttons.Cast<ApplicationBarIconButton>();
PrintScreen();

string line;
while ((line = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + line);
    if (line == "deactivate")
        PhoneApplicationService.Current.RaiseDeactivated();
    else if (line == "activate")
        PhoneApplicationService.Current.RaiseActivated();
    else
        buttons.FirstOrDefault(b => b.Text == line)?.Tap();
    PrintScreen();
}
PhoneApplicationService.Current.RaiseClosing();

void PrintScreen()
{
    foreach (var name in new[] { "txtTitle", "txtPickupLine", "txtAuthor" })
        Console.WriteLine(((TextBlock)page.FindName(name)).Text);
    Console.WriteLine("disabled: " + string.Join(", ", buttons.Where(b => !b.IsEnabled).Select(b => b.Text)));
}
