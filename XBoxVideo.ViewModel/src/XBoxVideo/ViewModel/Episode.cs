using System;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// An episode of a TV season, with its numbering and the season and series it belongs to.
    /// </summary>
    public class Episode : Video
    {
        public string EpisodeName { get; set; }

        public string EpisodeNumber { get; set; }

        public string EpisodeFullName { get; set; }

        public string DurationText { get; set; }

        public string DisplayDuration { get; set; }

        public string ReleaseDate { get; set; }

        public DateTime Release { get; set; }

        public int SeasonNumber { get; set; }

        public string SeasonName { get; set; }

        public string SeasonId { get; set; }

        public string SeriesId { get; set; }

        public string TVSeriesName { get; set; }

        public string TvSeriesZuneId { get; set; }
    }
}
