namespace GamesHub.Model
{
    /// <summary>
    /// Canned XML response file names used in place of live service calls.
    /// </summary>
    public static class StubConstants
    {
        /// <summary>
        /// One stub file per display state, so the achievements page can be put into the error,
        /// no-content or no-achievements state.
        /// </summary>
        public const string XblStubGameAchievementsFileNameErrorState = "XblStub_GameAchievements_ErrorState.xml";
        public const string XblStubGameAchievementsFileNameNoContentState = "XblStub_GameAchievements_NoContentState.xml";
        public const string XblStubGameAchievementsFileNameValidStateNoAchievements = "XblStub_GameAchievements_ValidState_NoAchievements.xml";

        /// <summary>
        /// Stub file name for XblStub_MyProfile.xml
        /// </summary>
        public const string XblStubMyProfileFileName = "XblStub_MyProfile.xml";

        /// <summary>
        /// Stub file name for XblStub_MessageSummaries.xml
        /// </summary>
        public const string XblStubMessageSummariesFileName = "XblStub_MessageSummaries.xml";

        /// <summary>
        /// Stub file name for XblStub_MessageDetails.xml
        /// </summary>
        public const string XblStubMessageDetailsFileName = "XblStub_MessageDetails_{0}.xml";

        /// <summary>
        /// Stub file name for XblStub_GameAchievements.xml
        /// </summary>
        public const string XblStubGameAchievementsFileName = "XblStub_GameAchievements.xml";
        /// <summary>
        /// Also uses {0}, so each argument value points to its own stub file.
        /// </summary>
        public const string XblStubGamesFileName = "XblStub_Games_{0}.xml";

        /// <summary>
        /// Stub file name for XblStub_GamerContext.xml
        /// </summary>
        public const string XblStubGamerContextFileName = "XblStub_GamerContext.xml";

        /// <summary>
        /// Stub file neame for XblStub_FullFriendList.xml
        /// </summary>
        public const string XblStubFullFriendListFileName = "XblStub_FullFriendList.xml";

        /// <summary>
        /// Stub file name for XblStub_AddFriend.xml
        /// </summary>
        public const string XblStubAddFriendFileName = "XblStub_AddFriend_{0}.xml";

        /// <summary>
        /// Stub file name for XblStub_Profile.xml
        /// </summary>
        public const string XblStubProfileFileName = "XblStub_Profile_{0}.xml";

        /// <summary>
        /// Stub file name for XblStub_SpotlightFeed.xml
        /// </summary>
        public const string XblStubSpotlightFeedFileName = "XblStub_SpotlightFeed.xml";

        /// <summary>
        /// Stub file returned for a successful SendMessage call.
        /// </summary>
        public const string XblStubSendMessageSuccessFileName = "XblStub_SendMessageSuccess.xml";

        /// <summary>
        /// Comparison stub, keyed by the {0} placeholder like the other formatted names.
        /// </summary>
        public const string XblStubCompareGameAchievementsFileName = "XblStub_Games_Compare_{0}.xml";
    }
}
