namespace Toolkit.Common
{
    /// <summary>
    /// Time ahead in minutes, for which View Model Content is considered valid.
    /// </summary>
    public enum ViewModelValidity
    {
        /// <summary>
        /// Content is always invalidated (ask for fresh content each time).
        /// </summary>
        Unknown = 0, 

        /// <summary>
        ///  Link is valid forever (content is always valid - not the same as cached).
        /// </summary>
        Forever = int.MaxValue, 

        /// <summary>
        /// Five minutes.
        /// </summary>
        FiveMinutes = 5, 

        /// <summary>
        /// One hour.
        /// </summary>
        OneHour = 60, 

        /// <summary>
        /// 24 hours ahead.
        /// </summary>
        OneDay = 1440
    }
}
