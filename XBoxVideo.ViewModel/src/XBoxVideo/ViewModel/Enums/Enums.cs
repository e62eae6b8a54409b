namespace XBoxVideo.ViewModel.Enums
{
    /// <summary>
    /// The kind of inventory item a purchase-history request asks the catalogue about.
    /// </summary>
    public enum InventoryType
    {
        Movie,
        Episode,
        Season,
        SeasonEpisodes
    }

    public enum DownloadStatus
    {
        None,
        Waiting,
        WaitingForWiFi,
        WaitingForExternalPower,
        Downloading,
        Downloaded,
        Cancelled,
        Paused,
        Error,
        Pending,
        Start,
        Resume,
        Delete
    }

    /// <summary>
    /// The right a media instance is licensed under; the name is sent as is in the asset location
    /// request.
    /// </summary>
    public enum LicenseRight
    {
        Purchase,
        PurchaseStream,
        Rent,
        RentStream,
        SeasonPurchase,
        SeasonPurchaseStream
    }

    /// <summary>
    /// Parsed from the catalogue's "ResolutionFormat" value.
    /// </summary>
    public enum VideoDefinitionType
    {
        SD,
        HD
    }

    public enum DownloadLocation
    {
        PhoneStorage,
        SDCard
    }
}
