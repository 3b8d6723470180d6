using System;
using System.IO;
using System.Windows;
using System.Windows.Resources;
using LoveQuotes.ViewModels;

namespace LoveQuotes
{
    public class TextFileReader
    {
        public static string FileContent { get; set; }

        /// <summary>
        /// Expects four-line records in this order: quote, author, title, then a blank separator
        /// line. Each call appends to the shared list without clearing it.
        /// </summary>
        public static void ReadFile()
        {
            string pickupLine;
            string title;
            string author;

            var info = Application.GetResourceStream(new Uri("/LoveQuotes;component/LoveQuotes.txt", UriKind.Relative));
            var sr = new StreamReader(info.Stream);

            //reads all lines inside the text and assign them in a List.
            while ((pickupLine = sr.ReadLine()) != null)
            {
                // Past the end of the file ReadLine returns null, so a trailing partial record
                // gives a null author or title.
                author = sr.ReadLine();
                title = sr.ReadLine();
                sr.ReadLine(); //for the empty line..dont assign this in the model

                App.ViewModel.ListLoveQuotes.Add(
                    new LoveQuoteModel()
                    {
                        Title = title,
                        LoveQuote = pickupLine,
                        Author = author
                    });
            }
        }
    }
}
