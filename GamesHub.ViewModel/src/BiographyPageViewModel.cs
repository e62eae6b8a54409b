/*
 * Holds the display name, motto, location and bio shown for the profile of the gamertag passed to
 * the constructor. PopulateFromCurrentData and Refresh each choose a data source by comparing that
 * gamertag with the signed-in gamer's, case-insensitively. The signed-in gamer's profile comes
 * from ProfileManager, and any other gamertag's profile comes from YouProfileManager. Loaded
 * values pass through UpdateDisplayProperties into private setters that raise change
 * notifications, while the getters substitute a localized placeholder for blank values. Gamertag
 * is the only member this class marks as a DataMember.
 */
namespace GamesHub.ViewModel
{
    using GamesHub.Contracts;
    using GamesHub.Model;
    using GamesHub.Resource;
    using System;
    using System.Runtime.Serialization;
    using System.Threading.Tasks;
    using Toolkit.Common;

    [DataContract(Namespace = "")]
    public class BiographyPageViewModel : GamesHubViewModelBase
    {
        // Component id for telemetry logging.
        private const string ComponentName = "BiographyPageViewModel";
        private string displayName;
        private string motto;
        private string location;
        private string bio;
        private string gamertag;

        public BiographyPageViewModel(string gamertag) : base(false)
        {
            // An empty or whitespace gamertag is accepted, and only null is rejected.
            if (gamertag == null)
            {
                throw new ArgumentNullException("gamertag");
            }

            this.Gamertag = gamertag;
        }

        /// <summary>
        /// The current gamer is read again on every call, so the result follows sign-in changes.
        /// With OrdinalIgnoreCase, "Player1" and "player1" count as the same profile.
        /// </summary>
        public bool ProfileIsCurrentGamer
        {
            get
            {
                // Compare the strings to find out if the profile being requested is the current gamer
                return string.Equals(Container.Instance.CurrentGamer().Gamer.GamerTag, this.Gamertag, StringComparison.OrdinalIgnoreCase);
            }
        }

        [DataMember]
        public string Gamertag
        {
            get
            {
                return this.gamertag;
            }

            set
            {
                this.gamertag = value;
            }
        }

        public string DisplayName
        {
            get
            {
                // The placeholder is only computed on read and never stored. For example, a
                // profile DisplayName of "  " stays in the field, but bindings see BioPage_NoName.
                if (string.IsNullOrWhiteSpace(this.displayName))
                {
                    return Resource.BioPage_NoName;
                }

                return this.displayName;
            }

            private set
            {
                // Raises INotifyPropertyChanged.PropertyChanged.
                this.SetPropertyValue(ref this.displayName, value, "DisplayName");
            }
        }

        public string Motto
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this.motto))
                {
                    return Resource.BioPage_NoMotto;
                }

                return this.motto;
            }

            private set
            {
                // Raises INotifyPropertyChanged.PropertyChanged.
                this.SetPropertyValue(ref this.motto, value, "Motto");
            }
        }

        public string Location
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this.location))
                {
                    return Resource.BioPage_NoLocation;
                }

                return this.location;
            }

            private set
            {
                // Raises INotifyPropertyChanged.PropertyChanged.
                this.SetPropertyValue(ref this.location, value, "Location");
            }
        }

        public string Bio
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this.bio))
                {
                    return Resource.BioPage_NoBiography;
                }

                return this.bio;
            }

            private set
            {
                // Raises INotifyPropertyChanged.PropertyChanged.
                this.SetPropertyValue(ref this.bio, value, "Bio");
            }
        }

        /// <summary>
        /// Begin navigating to edit your biography page.
        /// </summary>
        public static void NavigateToEditBiographyPage()
        {
            Container.Instance.Conductor().NavigateToEditBiography();
        }

        /// <summary>
        /// The current-gamer branch awaits its manager, while the other branch reads
        /// YouProfileManager synchronously. Returning false leaves the previously shown values
        /// unchanged.
        /// </summary>
        protected override async Task<bool> PopulateFromCurrentData()
        {
            ProfileEx profileData = null;

            if (this.ProfileIsCurrentGamer)
            {
                var profileManager = Container.Instance.ModelManagerService().ProfileManager;
                profileData = await profileManager.GetCurrentData();
            }
            else
            {
                var youProfileManager = Container.Instance.ModelManagerService().YouProfileManager;
                profileData = youProfileManager.GetCurrentData(this.Gamertag);
            }

            // A null result means no profile data is available yet for this gamertag.
            if (profileData != null)
            {
                this.UpdateDisplayProperties(profileData);
                return true;
            }

            return false;
        }

        /// <summary>
        /// The manager's task is returned without awaiting it, so any exception or result surfaces
        /// to the caller of Refresh. Only this one profile is refreshed, never all profiles.
        /// </summary>
        protected override Task<bool> Refresh(bool forceRefresh)
        {
            Task<bool> result;

            // Refresh just the data for this profile.
            if (this.ProfileIsCurrentGamer)
            {
                result = Container.Instance.ModelManagerService().ProfileManager.RefreshGamer(forceRefresh);
            }
            else
            {
                result = Container.Instance.ModelManagerService().YouProfileManager.RefreshData(this.Gamertag, forceRefresh, null);
            }

            return result;
        }

        /// <summary>
        /// Each assignment raises its own change notification, so bindings may briefly see a mix of
        /// old and new fields. The profile must be non-null, and PopulateFromCurrentData checks
        /// this before calling.
        /// </summary>
        private void UpdateDisplayProperties(ProfileEx profile)
        {
            this.DisplayName = profile.DisplayName;
            this.Location = profile.Location;
            this.Motto = profile.Motto;
            this.Bio = profile.Bio;
        }
    }
}
