/*
 * Holds one resume record for a video: Id, XUID, last played date, duration and resume point. It
 * raises change notifications so bound views follow edits from PlayBack.WriteToPlaybackHistory.
 */
using System;
using BrataLio.ViewModel;

namespace DaldaVan.ViewModel
{
    public class PlaybackHistoryItem : ViewModelBase
    {
        private double durationinSeconds;
        private double startupPositioninSeconds;

        public string Id { get; set; }

        public double DurationinSeconds
        {
            get { return this.durationinSeconds; }
            set
            {
                this.durationinSeconds = value;
                RaisePropertyChanged("DurationinSeconds");
            }
        }

        public double StartupPositioninSeconds
        {
            get { return this.startupPositioninSeconds; }
            set
            {
                this.startupPositioninSeconds = value;
                RaisePropertyChanged("StartupPositioninSeconds");
                // PercentagePlayed derives from this value, so its change is announced here too; a
                // duration change does not announce it.
                RaisePropertyChanged("PercentagePlayed");
            }
        }

        public int PercentagePlayed
        {
            get
            {
                int percentagePlayed = 0;

                if (DurationinSeconds != 0)
                {
                    // Convert.ToInt32 rounds halves to even: 75 s of 600 s gives 12.5, shown as
                    // 12. A zero duration gives 0.
                    percentagePlayed = Convert.ToInt32((StartupPositioninSeconds / DurationinSeconds) * 100);
                }

                return percentagePlayed;
            }
        }

        public string XUID { get; set; }

        public DateTime LastPlayedDate { get; set; }

        public bool IsLocalVideo { get; set; }
    }
}
