// Stands where the phone's XAML compiler would generate MainPage.g.cs from MainPage.xaml.
using System;
using System.Windows;
using System.Windows.Controls;

namespace LoveQuotes
{
    public partial class MainPage
    {
        internal TextBlock txtTitle;
        internal TextBlock txtPickupLine;
        internal TextBlock txtAuthor;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/LoveQuotes;component/MainPage.xaml", UriKind.Relative));
            txtTitle = (TextBlock)FindName("txtTitle");
            txtPickupLine = (TextBlock)FindName("txtPickupLine");
            txtAuthor = (TextBlock)FindName("txtAuthor");
        }
    }
}
