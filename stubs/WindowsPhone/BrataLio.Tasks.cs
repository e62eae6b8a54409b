// Stands in for the Windows Phone platform's Microsoft.Phone.Tasks.ShareLinkTask and
// SmsComposeTask: instead of opening the share or messaging screen they print what they were
// asked to send and keep it for the host.
namespace Microsoft.Phone.Tasks
{
    using System;
    using System.Collections.Generic;

    public sealed class ShareLinkTask
    {
        private static readonly List<Uri> shared = new List<Uri>();

        /// <summary>Host side: the links shared, in order.</summary>
        public static IList<Uri> Shared
        {
            get
            {
                lock (shared)
                {
                    return new List<Uri>(shared);
                }
            }
        }

        public string Title { get; set; }

        public Uri LinkUri { get; set; }

        public string Message { get; set; }

        public void Show()
        {
            if (this.LinkUri == null)
            {
                throw new InvalidOperationException("ShareLinkTask.LinkUri is not set.");
            }

            lock (shared)
            {
                shared.Add(this.LinkUri);
            }

            Console.WriteLine("ShareLinkTask: {0} {1}", this.Title, this.LinkUri.OriginalString);
        }
    }

    public sealed class SmsComposeTask
    {
        private static readonly List<string> sent = new List<string>();

        /// <summary>Host side: the message bodies composed, in order.</summary>
        public static IList<string> Sent
        {
            get
            {
                lock (sent)
                {
                    return new List<string>(sent);
                }
            }
        }

        public string To { get; set; }

        public string Body { get; set; }

        public void Show()
        {
            lock (sent)
            {
                sent.Add(this.Body);
            }

            Console.WriteLine("SmsComposeTask: {0}", this.Body);
        }
    }
}
