/*
 * Plays one video in a landscape page, with the Player Framework player built in code. The Loaded
 * handler takes the PlayBack from the DataContext, creates the player and calls SetPlayerSource,
 * which fills the subtitle and repeat lists, restores choices saved in page State and picks an
 * offline file, an isolated-storage stream or the streaming source. For streamed titles a license
 * acquirer is attached once the player initializes, and each lease it yields is renewed by a PUT
 * heartbeat on timers and released by a DELETE when playback stops. Leaving the page records the
 * position in playback history, updates the live tile, saves State and unloads the player.
 */
#region Using Directives

using BrataLio.BaseUI;
using BrataLio.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Device.Location;
using System.IO.IsolatedStorage;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Microsoft.Phone.Collections;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.PlayerFramework;
using Microsoft.Web.Media.SmoothStreaming;
using XBoxVideo.ViewModel;
using DaldaVan.ViewModel;
using Enums = XBoxVideo.ViewModel.Enums;
using BrataLio.ViewModel.Messaging;
using XBoxVideo.WP.Controls;
using Microsoft.PlayerFramework.TTML.CaptionSettings;
using XBoxVideo.WP.Helpers;
using XBoxVideo.UI.Helper;
using Microsoft.Devices;
using Microsoft.PlayerFramework.Adaptive;
using System.Threading.Tasks;
using System.Windows.Threading;
#endregion

namespace XBoxVideo.WP.Views
{
    public partial class PlayerPage : BaseUserControl
    {
        /// <summary>
        /// The item being played, taken from the DataContext in the Loaded handler; nearly every
        /// member reads it without a null check, so it must be set before LoadPlayer or
        /// SetPlayerSource runs.
        /// </summary>
        private PlayBack video;
        /// <summary>
        /// Backing field for Player: null means no player is in RootGrid. LoadPlayer creates it and
        /// UnloadPlayer clears it.
        /// </summary>
        private VideoPlayer player;
        private XdlcLicenseResponse xdlcLicenseResponse;
        /// <summary>
        /// URL of the current lease, taken from the first lease of a license response.
        /// CheckHeartBeat sends its PUT here, and StopConcurrencyCheck sends a DELETE here whenever
        /// it is non-empty.
        /// </summary>
        private string leaseLicenseUrl = string.Empty;
        /// <summary>
        /// PollAt value of the most recent lease seen by BeginConcurrencyCheck.
        /// </summary>
        private string pollAt = string.Empty;
        /// <summary>
        /// Caption settings plugin of the current player; LoadPlayer replaces it on every rebuild,
        /// and the caption settings button opens its popup.
        /// </summary>
        private TTMLCaptionSettingsPlugin captionSettings;
        /// <summary>
        /// Set just before opening a details page, so that OnNavigatedFrom then removes the newest
        /// back-stack entry.
        /// </summary>
        private bool isNavigatingToDetails;
        /// <summary>
        /// Set by MediaFailed and cleared by MediaStarted; while set, leaving the page does not
        /// store the video as recently played or touch the live tile.
        /// </summary>
        private bool isPlaybackFailed;
        /// <summary>
        /// Records that an "invalid" lease has already been answered by re-acquiring in Aggressive
        /// mode; a second "invalid" then ends playback. StopConcurrencyCheck resets it.
        /// </summary>
        private bool hasTriedPolitely;
        /// <summary>
        /// Number of heartbeat retries after "networkerror" statuses; reset by a "valid" lease or
        /// by StopConcurrencyCheck, and at 3 the polling stops.
        /// </summary>
        private int licenseLeaseRetries;
        /// <summary>
        /// Shared timer that spaces heartbeats after a valid lease. It is created once in the
        /// constructor, so StopConcurrencyCheck can always call Stop on it.
        /// </summary>
        DispatcherTimer licenseConcurrencyChecker;
        /// <summary>
        /// Acquirer attached by StartLicenseAcquire. Player_MediaOpened declares a local of the
        /// same name and does not read this field.
        /// </summary>
        LicenseAcquirerMDS mdsLicenseAcquirer;
        /// <summary>
        /// True when the More overlay paused a playing video, so closing the overlay resumes
        /// playback only in that case.
        /// </summary>
        private bool isPausedOnSettings;
        /// <summary>
        /// Set when a license arrives for a rented title; OnNavigatedFrom then updates the rental
        /// expiry once and clears it.
        /// </summary>
        private bool isRentalExpiryUpdateRequired;
        /// <summary>
        /// Set by MediaEnded and cleared by MediaStarted; on leaving it decides the history write's
        /// ended flag and whether the live tile is cleared.
        /// </summary>
        private bool isPlaybackEnded;

        /// <summary>
        /// Only locks orientation, makes the heartbeat timer and hooks Loaded/Unloaded. The player
        /// itself waits for Loaded, because LoadPlayer needs both video and the control's actual
        /// size.
        /// </summary>
        public PlayerPage()
        {
            InitializeComponent();
            this.SupportedOrientation = SupportedPageOrientation.Landscape;
            licenseConcurrencyChecker = new DispatcherTimer();
            this.Loaded += PlayerPage_Loaded;
            this.Unloaded += PlayerPage_Unloaded;
        }

        /// <summary>
        /// Lazily builds the player. The getter recreates and inserts a new player whenever the
        /// field is null, so reading Player after UnloadPlayer brings one back; code that only
        /// needs to test for a player has to read the field.
        /// </summary>
        public VideoPlayer Player
        {
            get
            {
                if (player == null)
                {
                    LoadPlayer();
                }

                return player;
            }
        }

        /// <summary>
        /// The order matters here: video must come from the DataContext before LoadPlayer, which
        /// reads video.IsLocalVideo. AutoPlay starts false, and SetPlayerSource turns it on only
        /// for a fresh start.
        /// </summary>
        private void PlayerPage_Loaded(object sender, RoutedEventArgs e)
        {
            (App.Current as App).RootFrame.FullScreen = true;
            MainViewModel.Instance.SetAppBusy("Navigation", false);
            SystemTray.IsVisible = false;
            video = this.DataContext as PlayBack;
            LoadPlayer();
            Player.AutoPlay = false;

            // The saved RecentlyPlayedVideo is copied back only when the app was tombstoned and
            // its in-memory instance was lost.
            if (!MainViewModel.IsAppInstancePreserved && MainViewModel.IsFromTombStoning)
            {
                UpdatePlayBackproperties();
            }

            SetPlayerSource();
        }

        /// <summary>
        /// Undoes the full-screen frame that the Loaded handler set.
        /// </summary>
        private void PlayerPage_Unloaded(object sender, RoutedEventArgs e)
        {
            (App.Current as App).RootFrame.FullScreen = false;
        }

        /// <summary>
        /// Copies the persisted recently-played fields onto the current PlayBack; when nothing was
        /// saved the video is left as it is.
        /// </summary>
        private void UpdatePlayBackproperties()
        {
            RecentlyPlayedVideo recentlyPlayedVideo = MainViewModel.Instance.AppSettings.RecentlyPlayedVideo;

            if (recentlyPlayedVideo != null)
            {
                video.IsClosedCaptioning = recentlyPlayedVideo.IsClosedCaptioning;
                video.ClosedCaptions = recentlyPlayedVideo.ClosedCaptions;
                video.Id = recentlyPlayedVideo.Id;
                video.ShareUrl = recentlyPlayedVideo.ShareUrl;
                video.DisplayName = recentlyPlayedVideo.DisplayName;
                video.ProviderContents = recentlyPlayedVideo.ProviderContents;
                video.BackgroundImageUrl = recentlyPlayedVideo.BackgroundImageUrl;
            }           
        }
       

        /// <summary>
        /// The offset added to ActualHeight depends on the state before the toggle: 73 when
        /// entering full screen and 72 when leaving it. On entry, video taller than 300 natural
        /// pixels, or any unpurchased video, is centred and cropped with UniformToFill; a purchased
        /// 240-pixel video keeps its current stretch. Leaving full screen always restores Uniform.
        /// </summary>
        private void FullScreenButton_Click(object sender, RoutedEventArgs e)
        {
            int height = 73;

            if(Player.IsFullScreen)
            {
                height = 72;
            }

            Player.Height = this.ActualHeight + height;
            Player.IsFullScreen = !Player.IsFullScreen;
            if (Player.IsFullScreen)
            {
                if (Player.MediaElement != null && (Player.MediaElement.NaturalVideoHeight > 300 || !video.IsPurchased))
                {
                    Player.MediaElement.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    Player.MediaElement.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    Player.MediaElement.Stretch = System.Windows.Media.Stretch.UniformToFill;
                }
            }
            else
            {
                Player.MediaElement.Stretch = System.Windows.Media.Stretch.Uniform;
            }
        }

        /// <summary>
        /// Records whether playback was running before it pauses, so OnBackNavigation can tell
        /// whether to resume. The state handlers also check MoreGrid visibility, to keep the video
        /// paused while the overlay is open.
        /// </summary>
        private void MoreButton_Click(object sender, RoutedEventArgs args)
        {
            if (Player.CurrentState != MediaElementState.Paused)
            {
                isPausedOnSettings = true;
            }

            Player.Pause();
            Player.ControlPanel.Visibility = Visibility.Collapsed;
            MoreGrid.Visibility = Visibility.Visible;
            MorePanel.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Swaps the More panel for the subtitle list; the back key returns to More.
        /// </summary>
        private void SubTitleButton_Click(object sender, RoutedEventArgs e)
        {
            MorePanel.Visibility = Visibility.Collapsed;
            SubtitlePanel.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Shows the caption settings popup inside CaptionSettingsPanel, hosted by the enclosing
        /// phone page; CaptionSettingsPopupClosedHandler brings the More panel back when it closes.
        /// </summary>
        private void CaptionSettingsButton_Click(object sender, RoutedEventArgs args)
        {
            PhoneApplicationPage page = this.GetParent<PhoneApplicationPage>();
            MorePanel.Visibility = Visibility.Collapsed;
            CaptionSettingsPanel.Visibility = Visibility.Visible;
            captionSettings.ShowSettingsPopup(page, CaptionSettingsPanel, false);
        }

        /// <summary>
        /// Swaps the More panel for the repeat choice; the back key returns to More.
        /// </summary>
        private void RepeatButton_Click(object sender, RoutedEventArgs e)
        {
            MorePanel.Visibility = Visibility.Collapsed;
            RepeatPanel.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Shares the video's share URL with its display name as the title, through the launcher
        /// command.
        /// </summary>
        private void ShareButton_Click(object sender, RoutedEventArgs e)
        {
            LauncherAction launcherAction = new LauncherAction()
            {
                ItemType = LauncherItemType.Share,
                Url = video.ShareUrl,
                ShareTitle = video.DisplayName
            };

            launcherAction.InvokeService.Execute(null);
        }

        /// <summary>
        /// The flag is set before StopMedia, which may rebuild the player or leave the page;
        /// OnNavigatedFrom reads it afterwards.
        /// </summary>
        private void Player_MediaEnded(object sender, MediaPlayerActionEventArgs e)
        {
            isPlaybackEnded = true;
            StopMedia();
        }

        /// <summary>
        /// Called at the end of playback. The lease heartbeat stops first, and the lease is
        /// deleted, in either branch.
        /// </summary>
        private void StopMedia()
        {
            StopConcurrencyCheck();

            // The repeat choice is read by comparing the selected item's text with the localized
            // "off" string, so the list items must be ListBoxItems whose content matches the
            // resources.
            if ((RepeatLB.SelectedItem as ListBoxItem).Content.ToString() == MainViewModel.Instance.GetStringResource("WP8_VIDEO_RepeatOffText"))
            {
                Player.MediaEnded -= Player_MediaEnded;
                UIHelper.HandleBackNavigation();
            }
            else
            {
                // Subtitles are off (index 0), so the saved language is cleared; otherwise
                // SetPlayerSource would reselect that caption on the rebuilt player.
                if (SubtitleLB.SelectedIndex == 0 && MainViewModel.Instance.AppSettings.SelectedClosedCaptionLanguage != null)
                {
                    MainViewModel.Instance.AppSettings.SelectedClosedCaptionLanguage = null;
                }

                // Repeating rebuilds the player from scratch, with new plugins and handlers.
                // Zeroing the history start makes the non-restore path of SetPlayerSource begin at
                // 0, and index 1 keeps repeat selected.
                UnloadPlayer();
                LoadPlayer();
                if (video != null)
                {
                    if (video.PlaybackHistoryItem != null)
                    {
                        video.PlaybackHistoryItem.StartupPositioninSeconds = 0;
                    }
                }

                SetPlayerSource();
                RepeatLB.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// If the newest back entry is already this title's details page, it goes back instead of
        /// stacking a second copy; otherwise, or with an empty back stack, it opens a details page.
        /// </summary>
        private void InfoButton_Click(object sender, RoutedEventArgs e)
        {
            if (MainViewModel.InstanceBase.AppInstance.CurrentNavigation.BackStack.Count() != 0)
            {
                JournalEntry previousPage = MainViewModel.InstanceBase.AppInstance.CurrentNavigation.BackStack.First();

                // Movies are matched by Id in the movie request key, and other videos by MediaId
                // in the episode request key, the same keys NavigateToDetailsPage registers.
                if (previousPage.Source.ToString().Contains(string.Format(ServiceRequestIds.MovieDetailsRequest, video.Id)) ||
                    previousPage.Source.ToString().Contains(string.Format(ServiceRequestIds.EpisodeDetailsRequest, video.MediaId)))
                {
                    UIHelper.HandleBackNavigation();
                }
                else
                {
                    NavigateToDetailsPage();
                }
            }
            else
            {
                NavigateToDetailsPage();
            }
        }

        /// <summary>
        /// Reuses a request already registered in ServiceFactory under the formatted key, or
        /// creates and registers one, then navigates by its Id. Any media type other than a
        /// marketplace movie takes the episode path.
        /// </summary>
        private void NavigateToDetailsPage()
        {
            isNavigatingToDetails = true;

            if (video.MediaType == VideoType.VideoMarketplaceMovie)
            {
                MovieDetailsRequest request = MainViewModel.Instance.ServiceFactory.GetService(string.Format(ServiceRequestIds.MovieDetailsRequest, video.Id)) as MovieDetailsRequest;
                if (request == null)
                {
                    request = new MovieDetailsRequest(string.Format (ServiceRequestIds.MovieDetailsRequest, video.Id), video.DisplayName)
                    {
                        VideoId = video.Id
                    };

                    MainViewModel.Instance.ServiceFactory.AddService(request);
                }

                MainViewModel.Instance.Navigate(request.Id);
            }
            else
            {
                EpisodeDetailsRequest request = MainViewModel.Instance.ServiceFactory.GetService(string.Format(ServiceRequestIds.EpisodeDetailsRequest, video.MediaId)) as EpisodeDetailsRequest;
                if (request == null)
                {
                    request = new EpisodeDetailsRequest(string.Format (ServiceRequestIds.EpisodeDetailsRequest, video.MediaId), video.DisplayName)
                    {
                      MediaId = video.MediaId,
                      EpisodeId = video.Id
                    };

                    MainViewModel.Instance.ServiceFactory.AddService(request);
                }

                MainViewModel.Instance.Navigate(request.Id);
            }
        }

        /// <summary>
        /// Despite the name, only the live tile is updated. Nothing happens until WideTileImage
        /// exists. Movies and local videos use DisplayName for the title, and other videos use
        /// Name.
        /// </summary>
        private void UpdateLiveTileandMusicHub()
        {
            if(video.WideTileImage != null)
            {
                string name = (video.MediaType == VideoType.VideoMarketplaceMovie || video.MediaType == VideoType.LocalVideo) ? video.DisplayName : video.Name;

                // A local video goes to the personal-videos tile, with or without a loaded
                // picture; any other video updates the main tile only once the picture's Value is
                // loaded.
                if (video.MediaType == VideoType.LocalVideo)
                {
                    if (video.WideTileImage.Value != null)
                    {
                        UIPinHelper.UpdateLiveTile_PersonalVideos(name, video.WideTileImage.Value, video.MediaType == VideoType.VideoMarketplaceMovie ? true : false);
                    }
                    else
                    {
                        UIPinHelper.UpdateLiveTile_PersonalVideos(name, null, video.MediaType == VideoType.VideoMarketplaceMovie ? true : false);
                    }
                }
                else
                {
                    if (video.WideTileImage.Value != null)
                    {
                        UIPinHelper.UpdateLiveTile(name, video.WideTileImage.Value, video.MediaType == VideoType.VideoMarketplaceMovie ? true : false);
                    }
                }
            }
        }
        
        /// <summary>
        /// Starts a single tile-picture download, and only if the video has no wide tile picture
        /// yet. The tile is then updated from the completion handler.
        /// </summary>
        private void DownloadTileImagesandUpdate()
        {
            ImageDownloader TileDownloader = new ImageDownloader(1);

            TileDownloader.DownloadCompleted += (sender, e) =>
            {
                if( video.WideTileImage != null && video.WideTileImage.Value != null)
                {
                    UIPinHelper.UpdateLiveTile(video.DisplayName, video.WideTileImage.Value, false);
                }
            };

            // The download starts through the dispatcher, and the null check runs there. The empty
            // string only satisfies the Action<string> signature.
            MainViewModel.InstanceBase.Dispatcher.BeginInvoke(new Action<string>(s =>
                {
                    if (video.WideTileImage == null)
                    {
                        TileDownloader.DownloadImageFromUrlAndUpdateAsBitmapImage(video.BackgroundImageUrl, video, "TileImage");
                    }
                }), "");
        }

        /// <summary>
        /// The hub picture is fetched as the tile picture is, unless the video has one (a start
        /// from the hub), and the video is then written to the hub.
        /// </summary>
        private void DownloadMusicHubImageandWrite()
        {
            if (video.MusicHubImage != null)
            {
                this.WriteToMusicHub();
                return;
            }

            ImageDownloader MusicHubDownloader = new ImageDownloader(1);
            // The write waits for the download to finish. WriteToMusicHub checks the image again,
            // so it writes nothing if the download left it empty.
            MusicHubDownloader.DownloadCompleted += (sender, e) => this.WriteToMusicHub();
            MusicHubDownloader.DownloadImageFromUrlAndUpdateAsBitmapImage(video.BackgroundImageUrl, video, "Hub");
        }
    
        /// <summary>
        /// Runs on the dispatcher, because it takes a control from application resources to compose
        /// the picture. Any exception is passed to Unhandled rather than thrown.
        /// </summary>
        private void WriteToMusicHub()
        {
          MainViewModel.InstanceBase.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    
                    if (video.MusicHubImage != null && video.MusicHubImage.Value != null)
                    {
                        XBoxVideo.WP.UserControls.PinTileMusicHubControl MusicHubControlCstm = Application.Current.Resources["PinTileMusicHubControl"] as XBoxVideo.WP.UserControls.PinTileMusicHubControl;

                        // Composes the hub picture from the control and the video's hub image into
                        // a shared shell-content file and gets back the path that is reopened
                        // below.
                        string tilepath = XBoxVideo.WP.Helpers.UIPinHelper.ComposeTileMusicHubAndWriteToDisk(@"/shared/ShellContent/MediaHistoryTile.jpg", MusicHubControlCstm, video.MusicHubImage.Value, video.MediaType == VideoType.VideoMarketplaceMovie ? true : false);

                        MediaHistoryItem MediaHistoryItemObj = new MediaHistoryItem();

                        using (IsolatedStorageFile storage = IsolatedStorageFile.GetUserStoreForApplication())
                        {
                            // The composed file is opened from isolated storage as the item's
                            // picture stream and disposed when the using block ends; the video Id
                            // is kept in the item's context.
                            using (MediaHistoryItemObj.ImageStream = new IsolatedStorageFileStream(tilepath, FileMode.Open, storage))
                            {
                                MediaHistoryItemObj.Title = video.DisplayName;
                                MediaHistoryItemObj.PlayerContext["Id"] = video.Id;

                                //Set this Media Item as the NowPlaying Media
                                MediaHistory.Instance.NowPlaying = MediaHistoryItemObj;
                                // Rewinds the stream so the recent-play write reads the picture
                                // from its start after the now-playing assignment.
                                MediaHistoryItemObj.ImageStream.Seek(0, SeekOrigin.Begin);
                                //Add this MediaItem to the play list
                                MediaHistory.Instance.WriteRecentPlay(MediaHistoryItemObj);
                                video.UpdateMusicHubData();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ex.Unhandled();
                }
            }));
        }

        /// <summary>
        /// The task is not awaited, so a caption that still has to be loaded or downloaded is
        /// applied after this handler has returned.
        /// </summary>
        private void SubtitleLB_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SetSelectedCaption();
        }

        /// <summary>
        /// Maps list index to caption: index 0 is "off", and index i selects AvailableCaptions[i -
        /// 1], matching the order LoadSubtitles adds them in; index 2, for example, selects the
        /// second caption. Whenever loading returns nothing, the current selection is kept.
        /// </summary>
        private async Task SetSelectedCaption()
        {
            if (SubtitleLB != null)
            {
                if (SubtitleLB.SelectedIndex > 0)
                {
                var caption = Player.AvailableCaptions[SubtitleLB.SelectedIndex - 1];

                // Downloaded videos read the caption text from local storage by video Id and
                // caption name.
                if (video.PlaybackType == PlaybackType.Download && caption.Description != null)
                {
                    string captionPayloadData = await PlaybackHelper.GetDownloadedCaption(video.Id, caption.Description);
                    if (!string.IsNullOrEmpty(captionPayloadData))
                    {
                        caption.Payload = captionPayloadData;
                        Player.SelectedCaption = caption;
                    }
                }
                else if ((caption.Payload == null || (caption.Payload is Uri)) && caption.Source != null)
                {
                    string captionPayloadData = await PlaybackHelper.DownloadClosedCaption(caption.Source.AbsoluteUri);
                    if (!string.IsNullOrEmpty(captionPayloadData))
                    {
                        caption.Payload = captionPayloadData;
                        Player.SelectedCaption = caption;
                    }
                }
                else if (caption.Payload != null)
                {
                Player.SelectedCaption = caption;
            }
                }
                else
                {
                    Player.SelectedCaption = null;
                }

            }
        }

        /// <summary>
        /// Runs when leaving the player. It saves position, caption and repeat choices in State,
        /// writes playback history, updates or clears the live tile, persists settings, then
        /// unloads the player, and the order matters because all of these read the player before
        /// UnloadPlayer removes it.
        /// </summary>
        protected override void OnNavigatedFrom(NavigationEventArgs args, bool isBack)
        {
            SystemTray.IsVisible = true;
            base.OnNavigatedFrom(args, false);

            // The saved position is the live position, else a non-zero startup position, else
            // zero; so a page left before playback moved keeps the position it was going to resume
            // at.
            TimeSpan playerPosition = TimeSpan.Zero;

            if (Player.Position != TimeSpan.Zero)
            {
                playerPosition = Player.Position;
            }
            else
            {
                if (Player.StartupPosition != null)
                {
                    if (Player.StartupPosition != TimeSpan.Zero)
                    {
                        playerPosition = Player.StartupPosition.Value;
                    }
                }
            }

            State.AddDictionaryValue("PlayerPosition", playerPosition);
            State.AddDictionaryValue("SelectedCaptionIndex", SubtitleLB.SelectedIndex);
            State.AddDictionaryValue("RepeatOnStateKey", RepeatLB.SelectedIndex);

            // With no opened media the duration is zero, so in Write mode the duration saved in
            // State is used instead. A position within 1.5 s of the end is written as zero: with
            // 600 s saved, 599 s becomes 0 while 300 s stays 300 s. With no saved duration the
            // limit is -1.5 s, so zero is written.
            if (MainViewModel.AppLaunchMode == AppLaunchMode.Write && Player.Duration == TimeSpan.Zero)
            {
                TimeSpan playerDuration = TimeSpan.Zero;
                if (State.ContainsKey("PlayerDuration"))
                {
                    playerDuration = TimeSpan.Parse(State["PlayerDuration"].ToString());
                }

                video.WriteToPlaybackHistory(playerPosition < playerDuration.Add(TimeSpan.FromSeconds(-1.5)) ? playerPosition : TimeSpan.Zero, false);

                State.Remove("PlayerDuration");
            }
            else if (MainViewModel.AppLaunchMode == AppLaunchMode.ReadOnly && Player.Duration == TimeSpan.Zero)
            {
                video.WriteToPlaybackHistory(playerPosition, false);
            }
            else
            {
                // Same 1.5 s rule against the player's own duration, with the ended flag passed
                // along.
                video.WriteToPlaybackHistory(playerPosition < Player.Duration.Add(TimeSpan.FromSeconds(-1.5)) ? playerPosition : TimeSpan.Zero, isPlaybackEnded);
            }

            // Reads the player's live position, not playerPosition. The video counts as finished
            // when it is within 1.5 s of a known duration or has ended.
            if ((Player.Duration != TimeSpan.Zero && (Player.Position > Player.Duration.Add(TimeSpan.FromSeconds(-1.5))) || isPlaybackEnded))
            {
                //Clear existing recent video on timeline and clear Live Tile
                video.RemoveRecentlyPlayedVideo();
                UIPinHelper.ClearLiveTile();
            }
            else
            {
                // Only a purchased or local video that played past zero, did not fail and did not
                // end is stored as recently played and gets a tile.
                if (isPlaybackFailed == false)
                {
                    //Update live tile if video not completed
                    if (video.IsPurchased || video.MediaType == VideoType.LocalVideo)
                    {
                        if (Player.Position > TimeSpan.Zero && isPlaybackEnded == false)
                        {
                            video.StoreRecentlyPlayedVideo();
                            this.UpdateLiveTileandMusicHub();
                        }
                    }
                }
            }

            // Remembers the selected subtitle text as the preferred language, but only when the
            // video offered captions.
            if (Player.AvailableCaptions.Count != 0)
            {
                MainViewModel.Instance.AppSettings.SelectedClosedCaptionLanguage = (SubtitleLB.SelectedItem as ListBoxItem).Content.ToString();
            }

            MainViewModel.Instance.AppSettings.IsRepeatOn = (RepeatLB.SelectedItem as ListBoxItem).Content.ToString() == MainViewModel.Instance.GetStringResource("WP8_VIDEO_RepeatOnText");

            // The duration is saved only on forward navigation, so a later return with no opened
            // media can use it in the Write-mode branch above.
            if (!isBack)
            {
                State.AddDictionaryValue("PlayerDuration", Player.Duration);
            }

            // The rental expiry is updated once, after the first successful license.
            if (isRentalExpiryUpdateRequired)
            {
                isRentalExpiryUpdateRequired = false;
                PurchaseHistoryHelper.UpdateExpiryTimeForRentedMovieAfterFirstLicenseSuccess(video.Id);
            }

            UnloadPlayer();

            // Removes the newest back-stack entry when leaving for a details page.
            if (isNavigatingToDetails)
            {
                MainViewModel.InstanceBase.AppInstance.CurrentNavigation.RemoveBackEntry();
            }

            this.UnloadVideoImages();

            // Portrait is set for the pages that follow; OnResultUserControlLoaded switches back
            // to landscape on return.
            this.SupportedOrientation = SupportedPageOrientation.Portrait;
        }

        /// <summary>
        /// Unwinds the overlay one layer per back press: More closes and resumes only if it had
        /// paused playback, a subtitle or repeat panel returns to More, and the caption settings
        /// panel blocks back until its popup closes. With no overlay open, back proceeds.
        /// </summary>
        protected override void OnBackNavigation(CancelEventArgs cancelEvent)
        {
            if (MorePanel.Visibility == Visibility.Visible)
            {
                cancelEvent.Cancel = true;
                MorePanel.Visibility = Visibility.Collapsed;
                MoreGrid.Visibility = Visibility.Collapsed;
                if(isPausedOnSettings)
                {
                    Player.Play();
                }

                isPausedOnSettings = false;
                Player.ControlPanel.Visibility = Visibility.Visible;
            }
            else if (SubtitlePanel.Visibility == Visibility.Visible || RepeatPanel.Visibility == Visibility.Visible)
            {
                cancelEvent.Cancel = true;
                MorePanel.Visibility = Visibility.Visible;
                SubtitlePanel.Visibility = Visibility.Collapsed;
                RepeatPanel.Visibility = Visibility.Collapsed;
                CaptionSettingsPanel.Visibility = Visibility.Collapsed;

            }
            else if (CaptionSettingsPanel.Visibility == Visibility.Visible)
            {
                cancelEvent.Cancel = true;
            }
        }

        /// <summary>
        /// Closing the caption popup returns to the More panel.
        /// </summary>
        private void CaptionSettingsPopupClosedHandler(object sender, EventArgs args)
        {
            MorePanel.Visibility = Visibility.Visible;
            CaptionSettingsPanel.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Restores landscape on return, since OnNavigatedFrom switched to portrait.
        /// </summary>
        protected override void OnResultUserControlLoaded(FrameworkElement basePage, bool isBack = false)
        {
            this.SupportedOrientation = SupportedPageOrientation.Landscape;
            base.OnResultUserControlLoaded(basePage, isBack);
        }

        /// <summary>
        /// Unloads both video images, if present, when the page is left.
        /// </summary>
        private void UnloadVideoImages()
        {
            if (video.WideTileImage != null)
            {
                video.WideTileImage.UnLoad();
            }

            if (video.MusicHubImage != null)
            {
                video.MusicHubImage.UnLoad();
            }
        }

        /// <summary>
        /// Does nothing if a player exists. Otherwise it builds one sized to the page's width and
        /// its height plus 72, adds the adaptive, caption and caption-settings plugins, subscribes
        /// every player handler and disables the info button for local videos.
        /// </summary>
        private void LoadPlayer()
        {
            if (player != null)
            {
                return;
            }

            player = new VideoPlayer();
            player.Name = "Player";
            player.Stretch = Stretch.Uniform;
            player.Width = this.ActualWidth;
            player.Height = this.ActualHeight + 72;
            player.HorizontalContentAlignment = HorizontalAlignment.Center;
            player.VerticalContentAlignment = VerticalAlignment.Stretch;
            player.IsFullScreen = false;
            player.IsFullScreenVisible = true;
            player.IsSkipAheadVisible = false;
            player.IsSkipBackVisible = false;
            player.Style = this.Resources["MediaPlayerStyle"] as Style;
            player.UpdateInterval = TimeSpan.FromMilliseconds(750);
            player.IsBatterySaving = true;
            player.Plugins.Add(new AdaptivePlugin());
            

            captionSettings = new TTMLCaptionSettingsPlugin();
            captionSettings.PopupClosed += CaptionSettingsPopupClosedHandler;
            captionSettings.CaptionSettingsControlStyle = this.Resources["CaptionSettingsStyle"] as Style;
            player.Plugins.Add(new Microsoft.PlayerFramework.TimedText.CaptionsPlugin());
            player.Plugins.Add(captionSettings);

            player.OnPlayerInitialized += Player_OnPlayerInitialized;
            player.MediaFailed += Player_MediaFailed;
            player.MediaStarted += Player_MediaStarted;
            player.MediaOpened += Player_MediaOpened;
            player.MediaEnded += Player_MediaEnded;
            player.CurrentStateChanged += Player_CurrentStateChanged;
            player.PlayerStateChanged += Player_PlayerStateChanged;
            player.IsInfoButtonEnable = !video.IsLocalVideo;
            InfoButton.IsEnabled = player.IsInfoButtonEnable;
            player.PositionChanged +=  Player_PositionChanged;

            // Inserting at index 0 puts the player first among RootGrid's children, so later
            // children such as the overlay panels draw above it unless a ZIndex says otherwise.
            RootGrid.Children.Insert(0, player);
        }

        /// <summary>
        /// For a streamed rental whose acquirer has not yet made a request, a manual license check
        /// runs for the streaming media instance, and its outcome goes to OnLicenseCheck.
        /// </summary>
        private void Player_MediaOpened(object sender, RoutedEventArgs e)
        {
            if (video.PlaybackType == PlaybackType.Stream)
            {
                LicenseAcquirerMDS mdsLicenseAcquirer = Player.LicenseAcquirer as LicenseAcquirerMDS;
                MediaInstance mediaInstance = PurchaseHistoryHelper.GetStreamingMediaInstance(video.Id);

                if (video.MediaType == VideoType.VideoMarketplaceMovie && mediaInstance.LicenseRight == Enums.LicenseRight.Rent &&  mdsLicenseAcquirer.WasRequested == false)
                {
                    LicenseAcquirerData licenseAcquirerData = video.GetLicenseAcquirerData();

                    ManualLicenseChecker checker = new ManualLicenseChecker(mediaInstance.MediaInstanceId, OnLicenseCheck);
                    checker.Check(licenseAcquirerData);
                }
            }
        }

        /// <summary>
        /// Calls StopMedia once the position is within 500 ms of the duration: with a duration of
        /// 120000 ms, a position of 119600 ms triggers it. This can run before MediaEnded fires.
        /// </summary>
        void Player_PositionChanged(object sender, RoutedPropertyChangedEventArgs<TimeSpan> e)
        {
                if(Player!=null)
                { 
                   TimeSpan span = e.NewValue;
                    if(span.TotalMilliseconds> Player.Duration.TotalMilliseconds-500)
                    {
                        StopMedia();
                    }
                    
                }
            }
        
        /// <summary>
        /// Unsubscribes itself so license acquisition starts once per player, always in Polite
        /// mode, and only for streamed playback.
        /// </summary>
        private void Player_OnPlayerInitialized(object sender, EventArgs e)
        {
            Player.OnPlayerInitialized -= Player_OnPlayerInitialized;

            if (video.PlaybackType == PlaybackType.Stream)
            {
                StartLicenseAcquire(ConcurrencyMode.Polite);
            }
        }

        /// <summary>
        /// A null acquirer leaves the player without one. Each call subscribes to a new acquirer
        /// and assigns it to the player; the Aggressive retry goes through the same path.
        /// </summary>
        private void StartLicenseAcquire(ConcurrencyMode mode)
        {
            mdsLicenseAcquirer = video.GetLicenseAcquirerForStreaming(mode);

            if (mdsLicenseAcquirer != null)
            {
                mdsLicenseAcquirer.LicenseAcquired += mdsLicenseAcquirer_LicenseAcquired;
                mdsLicenseAcquirer.LicenseAcquiringFailed += mdsLicenseAcquirer_LicenseAcquiringFailed;
                Player.LicenseAcquirer = mdsLicenseAcquirer;
            }
        }

        /// <summary>
        /// A failed check, or a response with no leases, stops playback and the heartbeat, shows
        /// the license failure message and goes back. Otherwise the first lease's URL starts the
        /// heartbeat loop.
        /// </summary>
        private void OnLicenseCheck(bool result, XdlcLicenseResponse resp)
        {
            if (result == false || resp == null || resp.Leases == null)
            {
                Player.Stop();
                StopConcurrencyCheck();
                this.LicenseAcquiredFailed();
                UIHelper.HandleBackNavigation();
                return;
            }

            XdlcLease lease = resp.Leases.FirstOrDefault();

            if (lease != null)
            {
                leaseLicenseUrl = lease.Url;
                this.CheckHeartBeat();
            }
            else
            {
                Player.Stop();
                StopConcurrencyCheck();
                this.LicenseAcquiredFailed();
                UIHelper.HandleBackNavigation();
            }
            
        }
    

        /// <summary>
        /// Unsubscribes and shows the failure message; playback is not stopped here.
        /// </summary>
        private void mdsLicenseAcquirer_LicenseAcquiringFailed(object sender, LicenseFailureEventArgs args)
        {
            mdsLicenseAcquirer.LicenseAcquiringFailed -= mdsLicenseAcquirer_LicenseAcquiringFailed;
            this.LicenseAcquiredFailed();
        }

        /// <summary>
        /// Marks rentals for the expiry update on leaving, then starts the heartbeat on the first
        /// lease's URL.
        /// </summary>
        void mdsLicenseAcquirer_LicenseAcquired(object sender, XdlcLicenseResponse e)
        {
            if (PurchaseHistoryHelper.IsRented(video.Id))
            {
                this.isRentalExpiryUpdateRequired = true;
            }

            XdlcLease lease = e.Leases.FirstOrDefault();
            if (lease != null)
            {
                leaseLicenseUrl = lease.Url;
                this.CheckHeartBeat();
            }
        }

        /// <summary>
        /// Handles each heartbeat reply. An empty lease list schedules nothing, so polling ends;
        /// status text is compared in lower case, and unknown statuses also schedule nothing.
        /// </summary>
        private void BeginConcurrencyCheck(XdlcLicenseResponse response)
        {
            if (response.Leases.Count == 0)
            {
                return;
            }

            XdlcLease lease = response.Leases.First();
            leaseLicenseUrl = lease.Url;
            pollAt = lease.PollAt;

            switch (lease.Status.ToLower())
            {
                // A valid lease resets the retry count and schedules the next heartbeat after
                // ConcurrencyCheckInterval minutes. The tick handler removes itself, so the shared
                // timer never gathers handlers across cycles.
                case "valid":
                    {
                        this.licenseLeaseRetries = 0;
                        EventHandler validLicenseHandler = null;
                        validLicenseHandler = (s, args) =>
                       {
                           licenseConcurrencyChecker.Tick -= validLicenseHandler;
                           licenseConcurrencyChecker.Stop();
                           this.CheckHeartBeat();
                       };

                        licenseConcurrencyChecker.Interval = TimeSpan.FromMinutes(MainViewModel.Instance.ConcurrencyCheckInterval);
                        licenseConcurrencyChecker.Tick += validLicenseHandler;
                        licenseConcurrencyChecker.Start();
                    }
                    break;
                // The first "invalid" re-acquires in Aggressive mode, and polling resumes only
                // when that acquirer reports a license. A second one stops playback and shows the
                // multiple-device message.
                case "invalid":
                    {
                        if (this.hasTriedPolitely)
                        {
                            Player.Stop();
                            StopConcurrencyCheck();
                            MessageHelper.ShowMessage(MainViewModel.Instance.GetStringResource("WP8_VIDEO_StreamingToMultipleDeviceDetectedText"));
                            UIHelper.HandleBackNavigation();
                            return;
                        }

                        this.hasTriedPolitely = true;
                        this.StartLicenseAcquire(ConcurrencyMode.Aggressive);
                    }
                    break;
                // Network errors retry on a fresh one-minute timer, and the counter increases at
                // each tick: after counts 0, 1 and 2 have each retried, a count of 3 stops the
                // concurrency check.
                case "networkerror":
                    {
                        if (licenseLeaseRetries >= 3)
                        {
                            StopConcurrencyCheck();
                            break;
                        }

                        DispatcherTimer networkCheckTimer = new DispatcherTimer();
                        EventHandler networkErrorHandler = null;
                        networkErrorHandler = (s, args) =>
                        {
                            networkCheckTimer.Tick -= networkErrorHandler;
                            networkCheckTimer.Stop();
                            licenseLeaseRetries++;
                            this.CheckHeartBeat();
                        };

                        networkCheckTimer.Interval = TimeSpan.FromMinutes(1);
                        networkCheckTimer.Tick += networkErrorHandler;
                        networkCheckTimer.Start();
                    }
                    break;
            }
        }

        /// <summary>
        /// Stops the heartbeat: it detaches the acquired handler, resets the retry state, stops the
        /// shared timer and releases any recorded lease with an authorized DELETE. The request is
        /// sent without waiting for or reading a reply.
        /// </summary>
        private void StopConcurrencyCheck()
        {
            if (mdsLicenseAcquirer != null)
            {
                mdsLicenseAcquirer.LicenseAcquired -= mdsLicenseAcquirer_LicenseAcquired;
            }

            this.hasTriedPolitely = false;
            this.licenseLeaseRetries = 0;
            licenseConcurrencyChecker.Stop();

            if(!String.IsNullOrEmpty(leaseLicenseUrl))
            { 
                WebRequestHelper requestHelper = new WebRequestHelper(RequestMethod.DELETE);
                requestHelper.Request = leaseLicenseUrl;
                requestHelper.AcceptHeaderRequired = true;
                // Same authorization value as CheckHeartBeat, built from the first Xui claim's Uhs
                // and the licensing token; the user must be authenticated, or these reads fail.
                requestHelper.Headers.Add(@"Authorization", string.Format("XBL3.0 x={0};{1}", MainViewModel.Instance.AuthenticatedUser.XSTSLicensingToken.DisplayClaims.Xui[0].Uhs, MainViewModel.Instance.AuthenticatedUser.XSTSLicensingToken.Token));
                requestHelper.Headers.Add(@"x-xbl-contract-version", @"3");
                requestHelper.CallWebService();
            }
        }    

        /// <summary>
        /// Renews the current lease with a PUT and passes the reply to BeginConcurrencyCheck, which
        /// schedules the next call; a failed request or an unparsable reply schedules nothing, so
        /// the loop ends there.
        /// </summary>
        private void CheckHeartBeat()
        {
            string authorizationHeaderValue = string.Format("XBL3.0 x={0};{1}", MainViewModel.Instance.AuthenticatedUser.XSTSLicensingToken.DisplayClaims.Xui[0].Uhs, MainViewModel.Instance.AuthenticatedUser.XSTSLicensingToken.Token);
            WebRequestHelper geoRequestHelper = new WebRequestHelper(RequestMethod.PUT, ContentType.JSON);
            geoRequestHelper.Request = leaseLicenseUrl;
            geoRequestHelper.AcceptHeaderRequired = true;
            geoRequestHelper.Headers.Add(@"Authorization", authorizationHeaderValue);
            geoRequestHelper.Headers.Add(@"x-xbl-contract-version", @"3");

            geoRequestHelper.DownloadFinished += (sender, de) =>
            {
                if (string.IsNullOrEmpty(de.Error))
                {
                    // The reply body is a single lease, so it is wrapped as a one-element leases
                    // array to fit XdlcLicenseResponse.Parse: a body X becomes {"leases":[X]}.
                    string jsonObject = string.Format("{{\"leases\":[{0}]}}", de.Result);
                    XdlcLicenseResponse response = XdlcLicenseResponse.Parse(jsonObject);

                    if (response != null)
                    {
                        this.BeginConcurrencyCheck(response);
                    }
                }
            };

            geoRequestHelper.CallWebService();
        }

        /// <summary>
        /// Does nothing without a player. Stop, Close and Dispose run only when a Source is set,
        /// and their exceptions go to Unhandled; the player is then removed, the field cleared and
        /// the lease released.
        /// </summary>
        private void UnloadPlayer()
        {
            if (player == null)
            {
                return;
            }

            if(Player.Source != null)
            {
                try
                {
                    Player.Stop();
                    Player.Close();
                    Player.Dispose();
                }
                catch(Exception ex)
                {
                    ex.Unhandled();
                }
            }

            RootGrid.Children.Remove(Player);
            player = null;
            this.StopConcurrencyCheck();

        }

        /// <summary>
        /// Rebuilds the subtitle list with the selected "off" item first. Each caption of a
        /// closed-captioned purchased video becomes a player Caption in the same order, so
        /// AvailableCaptions[i] matches list index i + 1.
        /// </summary>
        private void LoadSubtitles()
        {
            SubtitleLB.Items.Clear();
            ListBoxItem off = new ListBoxItem();
            off.Margin = new Thickness(0, 0, 0, 40);
            off.Content = MainViewModel.Instance.GetStringResource("WP8_VIDEO_SubtitlesOffText");
            off.IsSelected = true;
            SubtitleLB.Items.Add(off);
           
            // A purchased download with no caption list gets one from local storage by video Id.
            if (video.ClosedCaptions == null && !string.IsNullOrEmpty(video.OfflineUrl) && video.IsPurchased==true)
            {
                video.ClosedCaptions = PlaybackHelper.GetCaptionsListForDownloadedVideo(video.Id);
            }

            if (video.IsClosedCaptioning && video.ClosedCaptions != null && video.IsPurchased)
            {
                foreach (var closedCaption in video.ClosedCaptions)
                {
                    Microsoft.PlayerFramework.Caption playerCaption = new Microsoft.PlayerFramework.Caption();
                    playerCaption.Description = closedCaption.Name;
                    if (string.IsNullOrEmpty(closedCaption.Url) == false)
                    {
                        playerCaption.Source = new Uri(closedCaption.Url);
                    }
                    Player.AvailableCaptions.Add(playerCaption);
                    if (SubtitleLB.Items.Contains(closedCaption.Name) == false)
                    {
                        ListBoxItem newOption = new ListBoxItem();
                        newOption.Content = closedCaption.Name;
                        SubtitleLB.Items.Add(newOption);
                    }
                }
            }
        }

        /// <summary>
        /// LoadSubtitles must run before any selection is set, because setting SelectedIndex fires
        /// SelectionChanged, which reads AvailableCaptions. Any exception is passed to Unhandled,
        /// leaving whatever was set so far.
        /// </summary>
        private void SetPlayerSource()
        {
            try
            {
                LoadSubtitles();

                // A caption index saved in State is used once and removed; otherwise the caption
                // whose name matches the saved language is selected at its index plus one.
                if (State.ContainsKey("SelectedCaptionIndex"))
                {
                    SubtitleLB.SelectedIndex = (int)State["SelectedCaptionIndex"];
                    State.Remove("SelectedCaptionIndex");
                }
                else if (Player.AvailableCaptions.Count != 0)
                {
                    Microsoft.PlayerFramework.Caption caption = Player.AvailableCaptions.FirstOrDefault(captionI => captionI.Description.Equals(MainViewModel.Instance.AppSettings.SelectedClosedCaptionLanguage));

                    if (caption != null)
                    {
                        SubtitleLB.SelectedIndex = Player.AvailableCaptions.IndexOf(caption) + 1;
                    }
                }

                // Repeat comes from State if saved, else from settings: 1 means on and 0 means
                // off.
                if (State.ContainsKey("RepeatOnStateKey"))
                {
                    RepeatLB.SelectedIndex = (int)State["RepeatOnStateKey"];
                    State.Remove("RepeatOnStateKey");
                }
                else
                {
                    RepeatLB.SelectedIndex = MainViewModel.Instance.AppSettings.IsRepeatOn ? 1 : 0;
                }

                // Offline videos in phone storage open by URI; offline videos elsewhere are read
                // from isolated storage; anything else uses the video's player source.
                if (!string.IsNullOrEmpty(video.OfflineUrl))
                {
                    if(video.OfflineFileLocation == Enums.DownloadLocation.PhoneStorage)
                    {
                        Player.Source = new Uri(video.OfflineUrl);
                    }
                    else
                    { 
                    this.SetPlayerSource(video.OfflineUrl); 
                    }
                }
                else
                {
                    Player.Source = video.PlayerSource;
                }

                // A preserved or tombstoned instance reopens paused at the position saved in
                // State; a fresh start resumes at the history position and plays at once.
                if (MainViewModel.IsAppInstancePreserved || MainViewModel.IsFromTombStoning)
                {
                    this.UpdatePlayerButtonStates();
                }
                else
                {
                    Player.StartupPosition = video.PlaybackHistoryItem != null ? TimeSpan.FromSeconds(video.PlaybackHistoryItem.StartupPositioninSeconds) : new TimeSpan(0);
                    Player.AutoPlay = true;
                }
            }
            catch (Exception ex)
            {
                ex.Unhandled();
            }
        }

        /// <summary>
        /// Does nothing when the file is missing. The opened stream is not disposed here; it is
        /// handed to the player.
        /// </summary>
        private void SetPlayerSource(string fileName)
        {
            using (IsolatedStorageFile storageForApplication = IsolatedStorageFile.GetUserStoreForApplication())
            {
                if (storageForApplication.FileExists(fileName))
                {
                    Player.Source = null;
                    IsolatedStorageFileStream stream = storageForApplication.OpenFile(fileName, FileMode.Open, FileAccess.Read);

                    Player.SetSource(stream);
                }
            }
        }

        /// <summary>
        /// The saved position is parsed back from its string form and removed from State, falling
        /// back to zero; AutoPlay stays off so the media opens paused there.
        /// </summary>
        private void UpdatePlayerButtonStates()
        {
            if (State.ContainsKey("PlayerPosition"))
            {
                Player.StartupPosition = TimeSpan.Parse(State["PlayerPosition"].ToString());
                State.Remove("PlayerPosition");
            }
            else
            {
                Player.StartupPosition = new TimeSpan(0);
            }

            this.PausePlayerAfterVideoLoaded();
        }

        private void PausePlayerAfterVideoLoaded()
        {
            Player.AutoPlay = false;
        }

        /// <summary>
        /// Unsubscribes itself, but each player rebuilt by StopMedia subscribes again, so every
        /// repeat run resets the flags and refreshes the tile and hub. The tile update runs on a
        /// background task, while the hub download starts here.
        /// </summary>
        private void Player_MediaStarted(object sender, RoutedEventArgs e)
        {
            isPlaybackFailed = false;
            isPlaybackEnded = false;
            Player.MediaStarted -= Player_MediaStarted;

            if ((video.IsPurchased && MainViewModel.Instance.IsAuthenticated) || video.MediaType == VideoType.LocalVideo)
            {
                Task.Run(() =>
                {
                    this.UpdateLiveTileandMusicHub();
                });
                this.DownloadMusicHubImageandWrite();
            }

        }

        /// <summary>
        /// Marks the failure for OnNavigatedFrom. A message containing "3001" gets its own text and
        /// skips the network check; otherwise, with no network, a message is shown and streamed or
        /// personal playback is rewound to zero.
        /// </summary>
        private void  Player_MediaFailed(object sender, ExceptionRoutedEventArgs e)
        {
            if (e.ErrorException != null)
            {
                string errormessage = e.ErrorException.Message;
            }

            isPlaybackFailed = true;
            if (e.ErrorException != null && e.ErrorException.Message != null && e.ErrorException.Message.Contains("3001"))
            {
                MessageHelper.ShowMessage(MainViewModel.Instance.GetStringResource("WP8_VIDEO_ErrorMessage_3001"));
                return;
            }

            MainViewModel.Instance.GetNetworkAvailability(isNetworkAvailable =>
                {
                    if (!isNetworkAvailable)
                    {
                        MessageHelper.ShowMessage(MainViewModel.Instance.GetStringResource("WP8_VIDEO_NoNetworkPurchaseText"));
                        if (video.PlaybackType == PlaybackType.Stream || video.PlaybackType == PlaybackType.Personal)
                        {
                            Player.StartupPosition = TimeSpan.Zero;
                            Player.Position = TimeSpan.Zero;
                        }
                    }
                });
        }

        /// <summary>
        /// Pauses whenever the player reaches Started, and enables interaction only while the More
        /// overlay is closed.
        /// </summary>
        private void Player_PlayerStateChanged(object sender, RoutedPropertyChangedEventArgs<PlayerState> e)
        {

            if (Player.PlayerState == PlayerState.Started)
            {
                Player.Pause();
                if (MoreGrid.Visibility == System.Windows.Visibility.Collapsed)
                {
                    Player.IsInteractive = true;
                }
            }
        }

        /// <summary>
        /// Sends usage reports for non-local videos only. Playing is reported as Resume from a
        /// non-zero history start, with 90 s sent as 90000 ms, or else as Play at 0 and Resume
        /// elsewhere. Pause is reported only past 2 seconds, and Stopped as Exit.
        /// </summary>
        private void Player_CurrentStateChanged(object sender, RoutedEventArgs e)
        {
            if(video.MediaType == VideoType.LocalVideo)
            {
                return;
            }

            switch (Player.CurrentState)
            {
                case MediaElementState.Playing:
                    {

                        // Keeps playback paused while the More overlay is open.
                        if (this.MoreGrid.Visibility == System.Windows.Visibility.Visible)
                        {
                            this.Player.Pause();
                        }

                        if (video.PlaybackHistoryItem != null && video.PlaybackHistoryItem.StartupPositioninSeconds != 0)
                        {
                            VortexReporter.SendMediaUsageReport(VortexActionType.Resume, this.video, video.PlaybackHistoryItem.StartupPositioninSeconds * 1000);
                            
                        }
                        else
                        {
                            if (Player.Position.TotalSeconds == 0)
                            {
                                VortexReporter.SendMediaUsageReport(VortexActionType.Play, this.video, this.Player.Position.TotalMilliseconds);
                            }
                            else
                            {
                                VortexReporter.SendMediaUsageReport(VortexActionType.Resume, this.video, this.Player.Position.TotalMilliseconds);
                            }
                           

                        }

                        break;
                    }

                case MediaElementState.Paused:
                    {
                          if (Player.Position.TotalSeconds > 2)
                          {
                              VortexReporter.SendMediaUsageReport(VortexActionType.Pause, this.video, (Player.Position.TotalMilliseconds));
                          }

                        break;
                    }
                case MediaElementState.Stopped:
                    {
                        VortexReporter.SendMediaUsageReport(VortexActionType.Exit, this.video, this.Player.Position.TotalMilliseconds);

                        break;
                    }
            }
        }

        /// <summary>
        /// Shows the localized license failure message; the callers decide whether to stop playback
        /// or go back.
        /// </summary>
        private void LicenseAcquiredFailed()
        {
            MessageHelper.ShowMessage(MainViewModel.Instance.GetStringResource("WP8_VIDEO_FailedLicenseText"));
        }
    }
}
