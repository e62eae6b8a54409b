/*
 * Controls whether the marketplace spotlight tiles appear on the hub, loads them and opens
 * whatever a pressed tile points to. ShowSpotlight combines an enabled flag, which Enable sets,
 * with Xbox sign-in and region support. RefreshVisibility just raises a change notification so
 * bindings re-read it. Refresh and PopulateFromCurrentData contact SpotlightManager only when
 * signed in, and they fill the lazily created tile list with game tiles. The tile-pressed command
 * passes the tile to LaunchMarket, which opens an app or a web URL depending on the tile's URL
 * type.
 */
using System;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Windows.Input;
using GamesHub.Contracts;
using GamesHub.Model;
using Toolkit.Common;

namespace GamesHub.ViewModel
{
[DataContract(Namespace="")]
    public class SpotlightViewModel : GamesHubViewModelBase
    {
        #region Private Fields
        private const string ComponentName = "SpotlightViewModel";
        /// <summary>
        /// This must match the ShowSpotlight property name, because RefreshVisibility raises the
        /// notification using this key.
        /// </summary>
        private const string ShowSpotlightPropertyKey = "ShowSpotlight";
        private SpotlightTileList spotlightTiles;
        private ICommand spotlightTilePressed;
        /// <summary>
        /// The flag stays false until Enable is called, and nothing in this class sets it back.
        /// </summary>
        private bool enabled = false;
        #endregion
        #region Constructor(s)

        /// <summary>
        /// Creates the spotlight view model without waiting for the game foundation.
        /// </summary>
        public SpotlightViewModel() : base(false)
        {
            AwaitGameFoundation = false;
        }
        #endregion
        #region Public Properties

        /// <summary>
        /// Whether the spotlight tiles should be shown.
        /// </summary>
        public bool ShowSpotlight
        {
            get
            {
                // All three conditions are evaluated on every read and never cached. That is why a
                // change notification is needed after sign-in or region changes.
                return enabled &&
                    Container.Instance.TokenManager().IsXboxAccountSetUpAndSignedIn &&
                    Container.Instance.LocalizationService().CurrentRegionSupportsXboxLive;
            }
        }

        /// <summary>
        /// SpotlightGameTiles contains a SpotlightTileList of SpotlightTiles for display.
        /// </summary>
        public SpotlightTileList SpotlightGameTiles
        {
            get
            {
                // The list is created once and then filled in place by Populate, so bindings keep
                // the same instance across refreshes.
                if (spotlightTiles == null)
                {
                    spotlightTiles = new SpotlightTileList();
                }
                return spotlightTiles;
            }
        }

        /// <summary>
        /// A command that triggers when one of the tiles are pressed.
        /// </summary>
        public ICommand SpotlightTilePressed
        {
            get
            {
                if (spotlightTilePressed == null)
                {
                    // The parameter must be a SpotlightTile or null. A null tile is ignored by
                    // LaunchMarket, and any other type throws InvalidCastException.
                    spotlightTilePressed = new DelegateCommand(p =>
                        {
                            LaunchMarket((SpotlightTile)p);
                        });
                }
                return spotlightTilePressed;
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Shows tiles on the hub.
        /// </summary>
        public void Enable()
        {
            enabled = true;
            RefreshVisibility();
        }

        /// <summary>
        /// Refreshes visibility of the tiles.
        /// </summary>
        public void RefreshVisibility()
        {
            NotifyPropertyChanged(ShowSpotlightPropertyKey);
        }

        /// <summary>
        /// Searches the marketplace.
        /// </summary>
        public void Search(object sender, EventArgs e)
        {
            // The sender and event arguments are ignored, and the signature only lets this method
            // attach directly as an event handler.
            Container.Instance.Launcher().LaunchMarketSearch();
        }

        public override void Activate()
        {
            // Visibility is re-evaluated before base activation, so a sign-in change made while
            // the hub was inactive is reflected.
            RefreshVisibility();
            base.Activate();
        }

        protected override Task<bool> Refresh(bool forceRefresh)
        {
            // First refresh the visibility in case sign-in status has changed.
            RefreshVisibility();

            // When signed out, a completed task returning false is produced, and SpotlightManager
            // is not contacted.
            if (Container.Instance.TokenManager().IsXboxAccountSetUpAndSignedIn)
            {
                SpotlightManager manager = Container.Instance.ModelManagerService().SpotlightManager;
                return manager.RefreshData(forceRefresh);
            }
            else
            {
                return Task.FromResult<bool>(false);
            }
        }

        /// <summary>
        /// False is returned when signed out or when no feed is available yet. In both cases the
        /// existing tiles are kept.
        /// </summary>
        protected async override Task<bool> PopulateFromCurrentData()
        {
            if (Container.Instance.TokenManager().IsXboxAccountSetUpAndSignedIn)
            {
                SpotlightManager manager = Container.Instance.ModelManagerService().SpotlightManager;
                SpotlightFeed spotlights = await manager.GetCurrentData();
                if (spotlights != null)
                {
                    SpotlightGameTiles.Populate(spotlights.SpotlightGames, SpotlightTileType.Games);

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Launch the app or url of the tile.
        /// </summary>
        private static void LaunchMarket(SpotlightTile tile)
        {
            // The method returns silently unless the tile has a URL with a non-blank Target. This
            // applies even for App tiles, which launch by TargetId instead.
            if (tile == null || tile.AppUrl == null || string.IsNullOrWhiteSpace(tile.AppUrl.Target))
            {
                return; 
            }

            switch (tile.AppUrl.Type)
            {
                case SpotlightUrlType.App:

                        // The app is identified by TargetId and launched with an empty second
                        // argument.
                        Container.Instance.Launcher().LaunchApp(tile.AppUrl.TargetId, string.Empty);
                    
                    break;

                case SpotlightUrlType.Identified:

                    // The Uri constructor throws UriFormatException if Target is not an absolute
                    // URI.
                    Container.Instance.Launcher().LaunchWebUrl(new Uri(tile.AppUrl.Target));
                    break;

                // For None and any unrecognized type, a press does nothing.
                case SpotlightUrlType.None:
                    break;

                default:
                    break;
            }
        }
        #endregion
    }
}
