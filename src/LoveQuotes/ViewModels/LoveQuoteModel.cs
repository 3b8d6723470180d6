/*
 * Holds one quote's title, text and author, and raises PropertyChanged only when one of them gets
 * a different value, so bound controls can refresh.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace LoveQuotes.ViewModels
{
    public class LoveQuoteModel : INotifyPropertyChanged
    {
        string _title;
        string _loveQuote;
        string _author;

        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                // String != compares by value, so assigning text equal to the current text raises
                // no event; the same rule holds for LoveQuote and Author.
                if (value != _title)
                {
                    _title = value;
                    this.NotifyPropertyChanged("Title");
                }
            }
        }

        public string LoveQuote
        {
            get
            {
                return _loveQuote;
            }
            set
            {
                if (value != _loveQuote)
                {
                    _loveQuote = value;
                    this.NotifyPropertyChanged("LoveQuote");
                }
            }
        }

        public string Author
        {
            get
            {
                return _author;
            }
            set
            {
                if (value != _author)
                {
                    _author = value;
                    this.NotifyPropertyChanged("Author");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            // Copying the delegate to a local means the null check and the call use the same
            // handler list even if a subscriber detaches in between.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
