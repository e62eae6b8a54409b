using Toolkit.Common;

namespace GamesHub.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using GamesHub.Contracts;

    /// <summary>
    /// Encapsulates MessageSummary items. Exposes an ObservableCollection
    /// for the collection of items we want to display from the current set of summaries.
    /// </summary>
    public class MessageSummaryList : ObservableCollection<MessageSummary>
    {
        /// <summary>
        /// Initializes a new instance of the MessageSummaryList class.
        /// </summary>
        public MessageSummaryList()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the MessageSummaryList class.
        /// </summary>
        /// <param name="summaries">A collection of message summaries that the current offerings expose.</param>
        public MessageSummaryList(List<MessageSummary> summaries)
            : base()
        {
            this.Populate(summaries);
        }

        /// <summary>
        /// Used to populate the list
        /// </summary>
        /// <param name="summaries">message summaries</param>
        public void Populate(List<MessageSummary> summaries)
        {
            this.Container().ThreadManager().UIThread.AssertIsCurrentThread();

            if (summaries == null)
            {
                throw new ArgumentNullException("summaries");
            }

            // Each call replaces the whole list rather than appending to it.
            this.Clear();

            if (null != summaries)
            {
                foreach (MessageSummary offering in summaries)
                {
                    // we only care about valid titleIds or titleIds not banned on DH
                    if (offering.CanDisplayOnDevice)
                    {
                        this.Add(offering);
                    }
                }
            }
        }
    }
}
