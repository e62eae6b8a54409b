namespace GamesHub.Model
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading.Tasks;
    using GamesHub.Contracts;

    /// <summary>
    /// Every call that contacts the service takes a serviceLocale argument except GetGamerContext.
    /// </summary>
    public interface IXboxLiveServiceManager
    {
        /// <summary>
        /// Accepts an invite from a friend.
        /// </summary>
        /// <param name="gamertag">GamerTag of the user to accept.</param>
        /// <returns>Response from the AcceptInvite API</returns>
        Task<string> AcceptFriend(string gamertag, string serviceLocale);

        /// <summary>
        /// Add a friend
        /// </summary>
        /// <param name="gamertag">GamerTag of the user to searched.</param>
        /// <param name="serviceLocale">Locale information for the XboxLive Service</param>
        /// <returns>response of the api</returns>
        Task<string> AddFriend(string gamertag, string serviceLocale);

        /// <summary>
        /// Block message sender
        /// </summary>
        /// <param name="messageId">messageId to block</param>
        /// <param name="serviceLocale">Locale information for the XboxLive Service</param>
        /// <returns>errorCode object</returns>
        Task<ResponseWithErrorCode> BlockSender(uint messageId, string serviceLocale);

        /// <summary>
        /// Deletes user's friends.
        /// </summary>
        /// <param name="gamertag">gamertag identifies the user to remove from the collection.</param>
        /// <returns>
        /// response of the api
        /// </returns>
        Task<string> DeclineFriend(string gamertag, string serviceLocale);

        /// <summary>
        /// Deletes a notification by Id
        /// </summary>
        /// <param name="id">id of the notification to delete</param>
        /// <param name="serviceLocale">Locale information for the XboxLive Service</param>
        /// <returns>A response object</returns>
        Task<object> DeleteNotification(string id, string serviceLocale);

        /// <summary>
        /// Delete message by id
        /// </summary>
        /// <param name="messageId">messageId to delete</param>
        /// <param name="serviceLocale">Locale information for the XboxLive Service</param>
        /// <returns>errorCode object</returns>
        Task<ResponseWithErrorCode> DeleteMessage(uint messageId, string serviceLocale);

        /// <summary>
        /// Gets all avatar manifests for a gamertag.
        /// </summary>
        /// <param name="gamertag">Gamertag for which manifests should be retrieved</param>
        /// <returns></returns>
        Task<AvatarManifests> GetAvatarManifests(string gamertag, string serviceLocale);

        /// <summary>
        /// Gets the friend list.
        /// </summary>
        /// <returns>
        /// XML string containing all the friends.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Caller awaits this")]
        Task<FullFriendList> GetFriendList(string serviceLocale);

        /// <summary>
        /// Gets the user profile.
        /// </summary>
        /// <returns>
        /// Xml response from the service
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Caller awaits this")]
        Task<GamerContext> GetGamerContext();

        /// <summary>
        /// Gets the games played by a given user.
        /// </summary>
        /// <returns>
        /// Xml response from the service
        /// </returns>
        Task<Games> GetGames(string gamertag, uint page, string serviceLocale);

        /// <summary>
        /// Gets the games played by both of the two users.
        /// </summary>
        /// <param name="gamertagOne">The first users gamertag</param>
        /// <param name="gamertagTwo">The second users gamertag</param>
        /// <param name="page">The page number to retrieve</param>
        /// <param name="serviceLocale">The service locale. This is irrelevant for stubbed responses</param>
        /// <returns>A Games object that contains a list of games both users have played</returns>
        Task<Games> GetGames(string gamertagOne, string gamertagTwo, uint page, string serviceLocale);

        /// <summary>
        /// Gets the achievements of a given user.
        /// </summary>
        /// <param name="gamertag">gamertag identifying the user</param>
        /// <param name="gameId">identifies the game from which achievements are to be retrieved</param>
        /// <returns>
        /// Xml response from the service
        /// </returns>
        Task<Achievements> GetGameAchievements(string gamertag, uint gameId, string serviceLocale);

        /// <summary>
        /// Gets message details
        /// </summary>
        /// <param name="messageId">identifies the message from which detalis are to be retrieved</param>
        /// <returns>
        /// MessageObject response from the service
        /// </returns>
        Task<MessageDetails> GetMessageDetails(uint messageId, string serviceLocale);

        /// <summary>
        /// Gets a list of message summaries
        /// </summary>
        /// <returns>
        /// A MessageSummaries object from the service
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Caller awaits this")]
        Task<MessageSummariesResponse> GetMessagesSummary(string serviceLocale);

        /// <summary>
        /// Gets the invite notifications for the currect user
        /// </summary>
        /// <param name="userVisibleOnly">Filter for viewed/hidden notifications</param>
        /// <param name="serviceLocale">Locale information for the XboxLive Service</param>
        /// <returns></returns>
        Task<NotificationList> GetInviteNotifications(bool userVisibleOnly, string serviceLocale);

        /// <summary>
        /// Gets the profile of the current user.
        /// </summary>
        /// <returns>
        /// Xml response from the service
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Caller awaits this")]
        Task<ProfileEx> GetMyProfile(string serviceLocale);

        /// <summary>
        /// Gets the profile of the given user.
        /// </summary>
        /// <param name="gamertag">gamertag identifying the user/></param>
        /// <returns>
        /// Xml response from the service
        /// </returns>
        Task<ProfileEx> GetProfile(string gamertag, string serviceLocale);

        /// <summary>
        /// Gets the spotlight feed
        /// </summary>
        /// <returns>
        /// SpotlightFeed response from the service
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Caller awaits this")]
        Task<SpotlightFeed> GetSpotlightFeed(string serviceLocale);

        /// <summary>
        /// Deletes user's friends.
        /// </summary>
        /// <param name="gamertag">gamertag identifies the user to remove from the collection.</param>
        /// <returns>
        /// response of the api
        /// </returns>
        Task<string> RemoveFriend(string gamertag, string serviceLocale);

        /// <summary>
        /// Send message to a friend or gamertag list
        /// </summary>
        /// <param name="recipients">list of recipients</param>
        /// <returns>errorCode object</returns>
        Task<ResponseWithErrorCode> SendMessage(List<string> recipients, string messageText, string serviceLocale);

        /// <summary>
        /// Sends an invite to another user by gamertag
        /// </summary>
        /// <param name="notificationBody">An InviteRequest that specifies the body of the</param>
        /// <returns>A response object</returns>
        Task<object> SendInvitation(InviteRequest notificationBody, string serviceLocale);

        /// <summary>
        /// Updates the profile setting of a gamer
        /// </summary>
        /// <param name="profileUpdate">SendProfileUpdate object with settings to be modified</param>
        /// <returns></returns>
        Task<ResponseWithErrorCode> UpdateProfile(SendProfileUpdate profileUpdate, string serviceLocale);

        /// <summary>
        /// Updates the ViewedState of a notification
        /// </summary>
        /// <param name="id">id of the notification to update</param>
        /// <param name="serviceLocale">Locale information for the XboxLive Service</param>
        /// <returns>A response object</returns>
        Task<object> UpdateViewedNotification(string id, string serviceLocale);
    }
}
