namespace GamesHub.Contracts
{
    /// <summary>
    /// Device kind reported to telemetry.
    /// </summary>
    public enum XCEDeviceType
    {
        /// <summary>A phone.</summary>
        Phone,

        /// <summary>A console.</summary>
        Console
    }
}
