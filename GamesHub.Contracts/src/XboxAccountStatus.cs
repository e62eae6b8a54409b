namespace GamesHub.Contracts
{
    /// <summary>
    /// State of the Xbox account on the device. The token manager produces the first group of names;
    /// callers test other names for the same states, which are joined to them here (a signed-in
    /// account in good standing is Active, AccountStatusSuccess, AccountOK and AccountInGoodStanding).
    /// </summary>
    public enum XboxAccountStatus
    {
        /// <summary>State not known.</summary>
        Unknown,

        /// <summary>Signed in, account in good standing.</summary>
        Active,

        /// <summary>No network.</summary>
        Offline,

        /// <summary>Insufficient privileges.</summary>
        InsufficentPrivlieges,

        /// <summary>Account restricted.</summary>
        AccountRestricted,

        /// <summary>Account suspended.</summary>
        AccountSuspended,

        /// <summary>Insufficient buffer.</summary>
        InsufficentBuffer,

        /// <summary>Developer account.</summary>
        Developer,

        /// <summary>App not registered.</summary>
        AppNotRegistered,

        /// <summary>No user signed in.</summary>
        SignedOut,

        /// <summary>Access denied.</summary>
        AccessDenied,

        /// <summary>Invalid data.</summary>
        InvalidData,

        /// <summary>Xbox Live arcade not installed.</summary>
        XboxLiveArcadeNotInstalled,

        /// <summary>Out of memory.</summary>
        OutOfMemory,

        /// <summary>The account needs an update.</summary>
        UpdateRequired,

        /// <summary>The device is banned.</summary>
        DeviceBanned,

        /// <summary>The Microsoft account is not set up.</summary>
        AccountStatusMSANotSetup,

        /// <summary>The user was not checked.</summary>
        AccountStatusUsernotChecked,

        /// <summary>The Microsoft account has no Xbox account yet.</summary>
        MustSetUpXboxAccount,

        /// <summary>The gamertag has a problem.</summary>
        AccountStatusProblemWithGamerTag,

        /// <summary>New terms of use must be accepted.</summary>
        TermsOfUseRequired,

        /// <summary>The account was not checked.</summary>
        AccountStatusAccountNotChecked,

        /// <summary>Requests are throttled.</summary>
        Throttled,

        /// <summary>The account category is invalid.</summary>
        AccountInvalidCategory,

        /// <summary>Age verification is required.</summary>
        AgeVerificationRequired,

        /// <summary>Same as Active.</summary>
        AccountStatusSuccess = Active,

        /// <summary>Same as Active.</summary>
        AccountOK = Active,

        /// <summary>Same as Active.</summary>
        AccountInGoodStanding = Active,

        /// <summary>Same as Offline.</summary>
        AccountStatusOffline = Offline,

        /// <summary>Same as AccountSuspended.</summary>
        AccountStatusSuspendedAccount = AccountSuspended,

        /// <summary>Same as AccessDenied.</summary>
        AccountStatusNotAuthorized = AccessDenied,

        /// <summary>Same as SignedOut.</summary>
        AccountStatusNotSignedIn = SignedOut,

        /// <summary>Same as SignedOut.</summary>
        AccountSignInRequired = SignedOut,

        /// <summary>Same as SignedOut: the sign-in has to be typed again.</summary>
        NoProfileToken = SignedOut,

        /// <summary>Same as UpdateRequired.</summary>
        AccountStatusUpdateRequired = UpdateRequired,

        /// <summary>Same as DeviceBanned.</summary>
        AccountStatusDeviceIsBanned = DeviceBanned,

        /// <summary>Same as MustSetUpXboxAccount.</summary>
        AccountStatusNoXboxAccount = MustSetUpXboxAccount,

        /// <summary>Same as TermsOfUseRequired.</summary>
        AccountStatusTOU = TermsOfUseRequired,

        /// <summary>Same as TermsOfUseRequired.</summary>
        LegalDocsRequired = TermsOfUseRequired
    }
}
