// Stands in for the Windows Phone platform's Microsoft.Phone.Tasks.WebBrowserTask: instead of
// opening the phone's browser it prints the address it was asked to open and keeps it for the host.
using System;
using System.Collections.Generic;

namespace Microsoft.Phone.Tasks
{
    public sealed class WebBrowserTask
    {
        private static readonly List<Uri> opened = new List<Uri>();

        /// <summary>Host side: the addresses opened, in order.</summary>
        public static IList<Uri> Opened
        {
            get
            {
                lock (opened)
                {
                    return new List<Uri>(opened);
                }
            }
        }

        public Uri Uri { get; set; }

        public void Show()
        {
            if (this.Uri == null)
            {
                throw new InvalidOperationException("WebBrowserTask.Uri is not set.");
            }

            lock (opened)
            {
                opened.Add(this.Uri);
            }

            Console.WriteLine("WebBrowserTask: " + this.Uri.OriginalString);
        }
    }
}
