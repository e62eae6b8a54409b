/*
 * Keeps a cached list of message summaries and fills in each message's details on demand.
 * GetMessageDetails reads the current list, fetches missing details off the UI thread, stores them
 * on the matching summary and saves the list. RefreshData snapshots the current list before the
 * base refresh, and RefreshDataInternal merges that snapshot into the newly fetched summaries so
 * that details already downloaded carry over.
 */
using GamesHub.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Toolkit.Common;

namespace GamesHub.Model
{
    public class MessagesManager : ModelManagerBase<List<MessageSummary>>
    {
        const string ComponentName = "MessagesManager";        
        /// <summary>
        /// Holds the list as it was before a refresh. RefreshData sets it and MergeMessageSummaries
        /// reads it. It is null when no current data could be read.
        /// </summary>
        List<MessageSummary> refreshMessageSummaryList;

        public MessagesManager(string cachePath, TimeSpan lifeTime) : base(cachePath, lifeTime) { }

        public async Task<MessageDetails> GetMessageDetails(uint messageId)
        {
            IThreadManager threadManager = Container.Instance.ThreadManager();
            // Must run on the UI thread, because the summary list is read and changed here without
            // any locking.
            threadManager.UIThread.AssertIsCurrentThread();

            try
            {
                var messageSummaryDataList = await this.GetCurrentData();
                // Having no list at all is an error, while an unknown id just returns null below.
                if(messageSummaryDataList == null)
                {
                    throw new ModelException("No message summary data found");
                }

                MessageSummary targetMessageSummary = messageSummaryDataList.Find((m) => { return m.MessageId == messageId; });
                if(targetMessageSummary == null)
                {
                    return null;
                }

                if(targetMessageSummary.MessageDetails != null)
                {
                    return targetMessageSummary.MessageDetails;
                }

                string serviceLocale = await GamerContextManager.GetAccountLocale();
                var serviceManager = Container.Instance.XboxLiveServiceManager();
                // The service call runs on a thread-pool thread so the UI thread is not blocked
                // while it waits.
                MessageDetails messageDetails = await Task.Run(async () =>
                {
                    return await serviceManager.GetMessageDetails(messageId, serviceLocale);
                });

                // A null result leaves the summary unread and unsaved, and null is returned to the
                // caller.
                if (messageDetails != null)
                {
                    targetMessageSummary.HasBeenRead = true;
                    targetMessageSummary.MessageDetails = messageDetails;

                    SetMessageSubjectToDetailsBody(targetMessageSummary);

                    await this.SaveData();
                }

                return messageDetails;
            }
            catch (ModelException)
            {
                // The missing-list error passes through unchanged. Any other failure is wrapped,
                // so callers only ever see ModelException.
                throw;
            }
            catch (Exception ex)
            {
                throw new ModelException("Error occurred in retrieving message details.", ex);
            }
        }

        /// <summary>
        /// Returns false without refreshing unless forced or ShouldRefreshData agrees. This hides
        /// the base method, so a call made through a base-class reference skips the snapshot.
        /// </summary>
        public new async Task<bool> RefreshData(bool forceRefresh = false)
        {
            if (forceRefresh || this.ShouldRefreshData())
            {
                // Cleared first so that a failed read leaves null rather than an older snapshot,
                // which makes MergeMessageSummaries skip merging.
                this.refreshMessageSummaryList = null;
                try
                {
                    this.refreshMessageSummaryList = await this.GetCurrentData();
                }
                catch (ModelException)
                {
                    // no-op if data does not exist
                }

                bool success = await base.RefreshData(forceRefresh);
                return success;
            }

            return false;
        }

        protected override async Task<List<MessageSummary>> RefreshDataInternal(string serviceLocale)
        {
            var serviceManager = Container.Instance.XboxLiveServiceManager();
            try
            {
                MessageSummariesResponse response = await serviceManager.GetMessagesSummary(serviceLocale);
                if (response != null)
                {
                    this.MergeMessageSummaries(response.Summaries);
                    return response.Summaries;
                }
            }
            catch (Exception e)
            {
                throw new ModelException("Error in retrieving message summaries from network", e);
            }

            return null;
        }

        private static void SetMessageSubjectToDetailsBody(MessageSummary summary)
        {
            // Only type 3 messages with a blank subject and a non-blank body take the body as
            // their subject. An existing subject is never overwritten.
            if (string.IsNullOrEmpty(summary.Subject)
                && summary.MessageDetails != null
                && !string.IsNullOrWhiteSpace(summary.MessageDetails.MessageBody)
                && summary.MessageType == 3)
            {
                summary.Subject = summary.MessageDetails.MessageBody;
            }
        }

        private void MergeMessageSummaries(List<MessageSummary> newMessageSummaryList)
        {
            if(this.refreshMessageSummaryList != null && newMessageSummaryList != null && newMessageSummaryList.Count > 0)
            {
                // Maps each new message id to its index. A duplicate id makes Add throw, and
                // RefreshDataInternal wraps that in a ModelException.
                Dictionary<uint, int> messageDictionary = new Dictionary<uint, int>();
                for(int i = 0; i < newMessageSummaryList.Count; i++)
                {
                    messageDictionary.Add(newMessageSummaryList[i].MessageId, i);
                }

                // Example: old ids 5 (with details) and 7 against new ids 7, 5, 9 give the map
                // {7:0, 5:1, 9:2}. The details of 5 move to index 1, 7 copies its null details,
                // and 9 is untouched. Only MessageDetails is copied, not HasBeenRead.
                for (int i = 0; i < this.refreshMessageSummaryList.Count; i++)
                {
                    MessageSummary refreshMessageSummary = this.refreshMessageSummaryList[i];
                    if (messageDictionary.ContainsKey(refreshMessageSummary.MessageId))
                    {
                        int newMessageIndex = messageDictionary[refreshMessageSummary.MessageId];
                        MessageSummary newMessageSummary = newMessageSummaryList[newMessageIndex];
                        newMessageSummary.MessageDetails = refreshMessageSummary.MessageDetails;
                        SetMessageSubjectToDetailsBody(newMessageSummary);
                    }
                }
            }
        }
    }
}
