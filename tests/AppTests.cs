using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Xunit;

namespace LoveQuotes.Tests
{
    // Each test starts the app as the phone's side does. App.ViewModel and the clipboard are static,
    // so the tests stay in this one class, which xunit runs one test at a time.
    public class AppTests
    {
        readonly App app;
        readonly PhoneApplicationPage page;
        readonly ApplicationBarIconButton previous, random, copy, next;
        readonly StringWriter output = new StringWriter();

        public AppTests()
        {
            // This must run before new App. Otherwise the view model loaded by an earlier test
            // would carry over. The field is found by its name, so if it is renamed GetField gives
            // null and the reflection call fails.
            NewProcess();
            app = new App();
            PhoneApplicationService.Current.RaiseLaunching();
            app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            page = (PhoneApplicationPage)app.RootFrame.Content;
            var buttons = page.ApplicationBar.Buttons.Cast<ApplicationBarIconButton>().ToArray();
            (previous, random, copy, next) = (buttons[0], buttons[1], buttons[2], buttons[3]);
            Console.SetOut(output);
        }

        // A new process of the app has no view model yet.
        static void NewProcess()
        {
            // Setting null on a static field needs no instance, hence the null target.
            typeof(App).GetField("viewModel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        TextBlock Block(string name)
        {
            return (TextBlock)page.FindName(name);
        }

        int Count => App.ViewModel.ListLoveQuotes.Count;

        // The index of the quote on screen, once its title, text and author are found to stand together
        // and Previous and Next to be disabled exactly at the first and last quote.
        int Shown()
        {
            var quotes = App.ViewModel.ListLoveQuotes;
            // If no quote has the shown text, FindIndex gives -1 and the indexing below fails the
            // test. Duplicate texts match the first one.
            var index = quotes.ToList().FindIndex(q => q.LoveQuote == Block("txtPickupLine").Text);
            Assert.Equal(quotes[index].Title, Block("txtTitle").Text);
            Assert.Equal(quotes[index].Author, Block("txtAuthor").Text);
            // With 5 quotes, index 0 must have Previous disabled, and index 4 must have Next
            // disabled. Every index in between has both enabled.
            Assert.Equal(index != 0, previous.IsEnabled);
            Assert.Equal(index != Count - 1, next.IsEnabled);
            return index;
        }

        [Fact]
        public void StartShowsAQuoteOfTheFile()
        {
            Shown();
            Assert.Same(app.RootFrame, Application.Current.RootVisual);
        }

        [Fact]
        public void ReadFileTakesRecordsOfQuoteAuthorTitleAndBlankLine()
        {
            var quotes = App.ViewModel.ListLoveQuotes;
            // The bundled quotes file holds five records. The first and last are checked field by
            // field.
            Assert.Equal(5, quotes.Count);
            Assert.Equal(("Love looks not with the eyes, but with the mind.", "William Shakespeare", "A Midsummer Night's Dream"),
                (quotes[0].LoveQuote, quotes[0].Author, quotes[0].Title));
            Assert.Equal("He Wishes for the Cloths of Heaven", quotes[4].Title);
        }

        [Fact]
        public void NextWalksToTheLastQuote()
        {
            // Count taps of Previous start from an unknown quote. Shown then confirms the first
            // quote was reached, so the walk below starts at 0.
            for (var i = 0; i < Count; i++)
                previous.Tap();
            Assert.Equal(0, Shown());
            for (var i = 1; i < Count; i++)
            {
                next.Tap();
                Assert.Equal(i, Shown());
            }
        }

        [Fact]
        public void PreviousWalksToTheFirstQuote()
        {
            for (var i = 0; i < Count; i++)
                next.Tap();
            Assert.Equal(Count - 1, Shown());
            for (var i = Count - 2; i >= 0; i--)
            {
                previous.Tap();
                Assert.Equal(i, Shown());
            }
        }

        [Fact]
        public void RandomEnablesTheEndWhereItWas()
        {
            // For each end, the loop first drives to it so that one button is disabled. After
            // Random, Shown checks that the enabled states follow the new index.
            foreach (var end in new[] { previous, next })
            {
                for (var i = 0; i < Count; i++)
                    end.Tap();
                random.Tap();
                Shown();
            }
        }

        [Fact]
        public void CopyPutsTheQuoteOnTheClipboard()
        {
            copy.Tap();
            Assert.Equal(Block("txtPickupLine").Text, Clipboard.GetText());
            Assert.Equal("Love Quote copied to clipboard.", output.ToString().Trim());
        }

        [Fact]
        public void CopyOfABlankQuoteDoesNothing()
        {
            Clipboard.SetText("before");
            // A text of only a space counts as blank. Copy must then leave the clipboard and the
            // output untouched.
            Block("txtPickupLine").Text = " ";
            copy.Tap();
            Assert.Equal("before", Clipboard.GetText());
            Assert.Empty(output.ToString());
        }

        [Fact]
        public void ResumeLoadsTheQuotesOnlyWhenNotLoaded()
        {
            var count = Count;
            PhoneApplicationService.Current.RaiseDeactivated();
            PhoneApplicationService.Current.RaiseActivated();
            Assert.Equal(count, Count);

            // NewProcess clears the view model as a terminated process would. Activated alone must
            // then load the same number of quotes.
            NewProcess();
            PhoneApplicationService.Current.RaiseActivated();
            Assert.Equal(count, Count);
        }

        [Fact]
        public void FailuresRaiseTheirEvents()
        {
            var failed = false;
            app.RootFrame.NavigationFailed += (sender, e) => failed = true;
            // No resource exists for this page, so GetResourceStream gives null and
            // NavigationFailed fires before Navigate returns.
            app.RootFrame.Navigate(new Uri("/Missing.xaml", UriKind.Relative));
            Assert.True(failed);

            ApplicationUnhandledExceptionEventArgs raised = null;
            app.UnhandledException += (sender, e) => raised = e;
            App.ViewModel.ListLoveQuotes.Clear();
            // With the list empty, Random's handler throws. Dispatch raises UnhandledException,
            // and since the handler leaves Handled false, it rethrows the same exception object.
            var thrown = Assert.Throws<ArgumentOutOfRangeException>(() => random.Tap());
            Assert.Same(thrown, raised.ExceptionObject);
        }
    }
}
