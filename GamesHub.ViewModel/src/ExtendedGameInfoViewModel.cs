/*
 * Exposes one GameInfo as bindable display values: image, title, achievement progress, gamerscore
 * and a visibility flag. Every property is worked out on read from the single stored gameInfo
 * field, and most fall back to an empty, null, zero or collapsed value when no GameInfo is set.
 * UseGameInfo is the only way to change the data. It replaces the field and then raises change
 * notifications for all eight properties so bound views read them again.
 */
using GamesHub.Contracts;
using System;
using System.Windows;
using System.Globalization;
using GamesHub.Resource;
using Toolkit.Common;

namespace GamesHub.ViewModel
{
    public class ExtendedGameInfoViewModel : ViewModelBase
    {
        private GameInfo gameInfo;

        public ExtendedGameInfoViewModel()
            : base(/* subscribe */ false)
        {
        }

        public ExtendedGameInfoViewModel(GameInfo data)
            : base(/* subscribe */ false)
        {
            UseGameInfo(data);
        }

        public GameInfo GameInfo
        {
            get
            {
                return this.gameInfo;
            }
        }
    
        public string ImageUrl
        {
            get
            {
                // A URL that is blank or only whitespace counts as absent and returns null, the
                // same as a missing GameInfo.
                if (this.gameInfo != null &&
                    !String.IsNullOrWhiteSpace(this.gameInfo.ImageUrl))
                {
                    return this.gameInfo.ImageUrl;
                }

                return null;
            }
        }

        public double PercentComplete
        {
            get
            {
                // Requiring TotalAchievements above zero avoids dividing by zero, so a game with
                // no achievements shows 0.
                if (this.gameInfo != null &&
                    this.gameInfo.TotalAchievements > 0)
                {
                    // Example: 7 of 20 earned gives 100 × 0.35 = 35.0.
                    return 100.0 * ((double)this.gameInfo.AchievementsEarned/(double)this.gameInfo.TotalAchievements);
                }

                return 0.0;
            }
        }

        public string PercentCompleteText
        {
            get
            {
            // The percentage is cut to an integer, not rounded, before formatting: 2 of 3 earned
            // gives 66.67, shown as 66. With no GameInfo the text still formats 0.
            return string.Format(CultureInfo.CurrentCulture, Resource.Resource.RecentGames_AchievementsPercentage, (int)PercentComplete);
            }
        }

        public string GameTitle
        {
            get
            {
                if (this.gameInfo != null)
                {
                    return this.gameInfo.Name;
                }

                return String.Empty;
            }
        }

        public string AchievementsRatio
        {
            get
            {
                if (this.gameInfo != null)
                {
                    return String.Format(
                        CultureInfo.CurrentCulture,
                        Resource.Resource.RecentGames_AchievementsRatio,
                        this.gameInfo.AchievementsEarned,
                        this.gameInfo.TotalAchievements);
                }

                return String.Empty;
            }
        }

        public Visibility GameInfoVisibility
        {
            get
            {
                if (this.gameInfo == null)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        public string GamerscoreEarned
        {
            get
            {
                if (this.gameInfo == null)
                {
                    return String.Empty;
                }

                return this.gameInfo.Gamerscore.ToString(CultureInfo.CurrentCulture);
            }
        }

        public void UseGameInfo(GameInfo data)
        {
            // There is no null check, so passing null is allowed and moves every property to its
            // fallback value.
            this.gameInfo = data;

            // Notifications come after the assignment so listeners read the new values. Any new
            // computed property must also be raised here or bound views will not update.
            this.NotifyPropertyChanged("GameInfo");
            this.NotifyPropertyChanged("ImageUrl");
            this.NotifyPropertyChanged("PercentComplete");
            this.NotifyPropertyChanged("PercentCompleteText");
            this.NotifyPropertyChanged("GameTitle");
            this.NotifyPropertyChanged("AchievementsRatio");
            this.NotifyPropertyChanged("GameInfoVisibility");
            this.NotifyPropertyChanged("GamerscoreEarned");
        }
    }
}
