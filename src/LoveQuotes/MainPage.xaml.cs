/*
 * Shows one love quote at a time from the shared view model and lets the application bar step
 * back, step forward, jump to a random quote or copy the text. Each handler changes
 * _loveQuoteIndex and then calls _LoadPickupLine, which fills the three text blocks and disables
 * the first or last bar button at the ends of the list.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Windows.Resources;

namespace LoveQuotes
{
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// Position in App.ViewModel.ListLoveQuotes of the quote on screen, read by _LoadPickupLine
        /// after every change.
        /// </summary>
        int _loveQuoteIndex = 0;
        public MainPage()
        {
            InitializeComponent();

            Loaded += MainPageLoaded;
            Unloaded += _MainPageUnloaded;
        }


        private void MainPageLoaded(object sender, RoutedEventArgs e)
        {
            // Loading only while the flag is false keeps ReadFile from appending the whole file
            // again if the page loads a second time.
            if (!App.ViewModel.IsLoveQuotesLoaded)
                App.ViewModel.LoadLoveQuotes();
            // The upper bound of Random.Next is exclusive, so with 5 quotes the start index is 0
            // to 4.
            _loveQuoteIndex = new Random().Next(0, App.ViewModel.ListLoveQuotes.Count);
            _LoadPickupLine();
        }

        private void _MainPageUnloaded(object sender, RoutedEventArgs e)
		{
        }

        private void _AppbarPreviousClicked(object sender, EventArgs e)
        {
            // Stepping back means a later quote exists, so the last button, disabled at the final
            // quote, is turned on again.
            if (!(ApplicationBar.Buttons[ApplicationBar.Buttons.Count - 1] as ApplicationBarIconButton).IsEnabled)
                (ApplicationBar.Buttons[ApplicationBar.Buttons.Count - 1] as ApplicationBarIconButton).IsEnabled = true;

            _loveQuoteIndex--;
            _LoadPickupLine();
        }

        private void _AppbarRandomClicked(object sender, EventArgs e)
        {
            if (!(ApplicationBar.Buttons[0] as ApplicationBarIconButton).IsEnabled)
                (ApplicationBar.Buttons[0] as ApplicationBarIconButton).IsEnabled = true;

            if (!(ApplicationBar.Buttons[ApplicationBar.Buttons.Count - 1] as ApplicationBarIconButton).IsEnabled)
                (ApplicationBar.Buttons[ApplicationBar.Buttons.Count - 1] as ApplicationBarIconButton).IsEnabled = true;

            // Both end buttons are re-enabled above because a random jump can land away from
            // either end.
            _loveQuoteIndex = new Random().Next(0, App.ViewModel.ListLoveQuotes.Count);
            _LoadPickupLine();
        }

        private void _AppbarCopyClicked(object sender, EventArgs e)
        {            
            // Nothing is copied and no message appears when the quote text is empty or whitespace.
            if (String.IsNullOrWhiteSpace(txtPickupLine.Text))
                return;

            Clipboard.SetText(txtPickupLine.Text);
            MessageBox.Show("Love Quote copied to clipboard.");
        }

        private void _AppbarNextClicked(object sender, EventArgs e)
        {
            if (!(ApplicationBar.Buttons[0] as ApplicationBarIconButton).IsEnabled)
                (ApplicationBar.Buttons[0] as ApplicationBarIconButton).IsEnabled = true;

            _loveQuoteIndex++;
            _LoadPickupLine();
        }

        private void _LoadPickupLine()
        {
            // load pickup line
            txtTitle.Text = App.ViewModel.ListLoveQuotes[_loveQuoteIndex].Title;
            txtPickupLine.Text = App.ViewModel.ListLoveQuotes[_loveQuoteIndex].LoveQuote;
            txtAuthor.Text = App.ViewModel.ListLoveQuotes[_loveQuoteIndex].Author;

            // At index 0 button 0 is disabled so Previous cannot move below zero; at Count - 1 the
            // last button is disabled so Next cannot move past the end.
            if (_loveQuoteIndex == 0)
            {
                (ApplicationBar.Buttons[0] as ApplicationBarIconButton).IsEnabled = false;
            }
            else if (_loveQuoteIndex == App.ViewModel.ListLoveQuotes.Count - 1)
            {
                (ApplicationBar.Buttons[ApplicationBar.Buttons.Count - 1] as ApplicationBarIconButton).IsEnabled = false;
            }
        }
    }
}
