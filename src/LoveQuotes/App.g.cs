// Stands where the phone's XAML compiler would generate App.g.cs from App.xaml.
using System;
using System.Windows;

namespace LoveQuotes
{
    public partial class App
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/LoveQuotes;component/App.xaml", UriKind.Relative));
        }
    }
}
