namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// The kind of a video. Names are parsed from the discovery feed's Action type and from stored
    /// media-hub entries, so they must match those strings.
    /// </summary>
    public enum VideoType
    {
        VideoMarketplaceMovie,
        VideoMarketplaceSeries,
        VideoMarketplaceSeason,
        VideoMarketplaceEpisode,
        LocalVideo,
        FlexHub
    }

    public enum PlaybackType
    {
        Stream,
        Download,
        Personal
    }

    public enum VideoFormat
    {
        SD,
        HD
    }

    public enum DeliveryFormat
    {
        Streaming,
        Progressive
    }

    /// <summary>
    /// The distribution right of an offer; saved to state by name.
    /// </summary>
    public enum PurchaseAction
    {
        Buy,
        Rent
    }

    /// <summary>
    /// Store browse order; saved to state by name.
    /// </summary>
    public enum StorePageSortOrder
    {
        ReleaseDate,
        SevenDaysPurchaseCount,
        SevenDaysRentalCount,
        AllTimeUserRating
    }

    public enum TileType
    {
        SmallMovieTile,
        SmallTVTile,
        SmallPersonalVideoTile,
        MediumMovieTile,
        MediumTVTile,
        MediumPersonalVideoTile
    }

    public enum StoreTypes
    {
    }

    public enum RatingUrlType
    {
        MediaId,
        ReadAll,
        UseSyncToken
    }

    public enum PostMessageType
    {
        AuthRequest,
        ShowKeyboard,
        Ready,
        Done,
        Error
    }

    public enum FeedbackCategory
    {
        CantSignIn,
        ConnectedDevice,
        DownloadingVideo,
        StreamingVideo,
        GeneralError,
        PlayingVideo,
        Suggestion,
        VideoFormat,
        WatchingTrailer,
        WrongVideoInfo
    }

    /// <summary>
    /// Sent as its number with each feedback answer.
    /// </summary>
    public enum FeedbackQuestion
    {
        Rating,
        Comment
    }

    /// <summary>
    /// Player actions reported to telemetry, passed around as their number.
    /// </summary>
    public enum MediaControlAction
    {
        Play,
        PlayResume,
        Stop,
        Pause
    }

    public enum XASTokenType
    {
        JWT
    }

    public enum XASAuthMethod
    {
        RPS
    }

    /// <summary>
    /// How a streaming licence request treats other devices playing on the same account.
    /// </summary>
    public enum ConcurrencyMode
    {
        Polite,
        Aggressive
    }
}
