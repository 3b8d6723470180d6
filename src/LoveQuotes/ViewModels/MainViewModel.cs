/*
 * Owns the shared quote collection and a flag that tells callers whether the quote file has
 * already been read into it.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO.IsolatedStorage;

namespace LoveQuotes.ViewModels
{
    public class MainViewModel : INotifyPropertyChanged
    {
        public ObservableCollection<LoveQuoteModel> ListLoveQuotes { get; private set; }
        public bool IsLoveQuotesLoaded { get; private set; }

        public MainViewModel()
        {
            this.ListLoveQuotes = new ObservableCollection<LoveQuoteModel>();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public void LoadLoveQuotes()
        {
            // ReadFile appends to ListLoveQuotes without clearing it, so callers check
            // IsLoveQuotesLoaded first; the flag is set only after ReadFile returns and stays
            // false if reading throws.
            TextFileReader.ReadFile();
            IsLoveQuotesLoaded = true;
        }
    }
}
