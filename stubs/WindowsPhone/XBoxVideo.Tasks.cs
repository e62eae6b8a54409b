// Stands in for the Windows Phone platform's Microsoft.Phone.Tasks.WebBrowserTask: instead of
// opening the phone's browser it prints the address it was asked to open.
using System;

namespace Microsoft.Phone.Tasks
{
    public sealed class WebBrowserTask
    {
        public Uri Uri { get; set; }

        public void Show()
        {
            if (this.Uri == null)
            {
                throw new InvalidOperationException("WebBrowserTask.Uri is not set.");
            }

            Console.WriteLine("WebBrowserTask: " + this.Uri.OriginalString);
        }
    }
}
