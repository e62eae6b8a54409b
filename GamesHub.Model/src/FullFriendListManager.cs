namespace GamesHub.Model
{
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using Toolkit.Common;
    using System;

    /// <summary>
    /// This class provides the model for the full friend list dialog.
    /// </summary>
    public class FullFriendListManager : ModelManagerBase<XmlSerializableList<Friend>>
    {
        private const string ComponentName = "FullFriendListManager";

        /// <summary>
        /// Initializes a new instance of the FullFriendListManager class.
        /// Needs to call the base class constructor in object constructor because deserialize depends on it.
        // Needs to be initialized before other constructors because ModelManagers are used for DataBinding
        /// </summary>
        /// <param name="cachePath">The path to cache the data.</param>
        /// <param name="lifeTime">The time span after which the data should be refreshed.</param>
        public FullFriendListManager(string cachePath, TimeSpan lifeTime)
            : base(cachePath, lifeTime)
        {
        }

        protected override Task<XmlSerializableList<Friend>> RefreshDataInternal(string serviceLocale)
        {
            // The service call and null checks run on a thread-pool thread rather than on the
            // calling context.
            return Task.Run(async () =>
            {
                FullFriendList fullFriendList = await Container.Instance.XboxLiveServiceManager().GetFriendList(serviceLocale);
                // Both the response and its list may be null; either case yields null instead of a
                // partial result.
                if (fullFriendList != null && fullFriendList.FriendList != null)
                {
                    return fullFriendList.FriendList;
                }

                return null;
            });
        }
    }
}
