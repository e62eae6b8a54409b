/*
 * Holds four view models for a video app: a feedback form, a list of new store items read from an
 * XML content manifest, a locally stored video that can be played, and purchase state. The
 * feedback form keeps like and dislike flags and a chosen category text, then sends three feedback
 * records that share one event id. The store list is built by parsing the manifest, loading each
 * thumbnail, and stopping after three or four items. Purchase values are set later on the UI
 * dispatcher, not at the time of the call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
using System.Xml.Serialization;
using BrataLio.ViewModel;
using System.Windows.Input;

namespace XBoxVideo.ViewModel
{
    public class FeedbackViewModel : ResultItem
    {
        private ICommand submitCommand;
        private int charactersRemaining;
        private bool isLiked;
        private bool isDisliked;

        public FeedbackViewModel()
        {
            // The counter starts at 1024 and changes only through its setter, which notifies
            // bindings.
            this.CharactersRemaining = 1024;

            // Maps each category to its localized display text; each key is added once, since a
            // repeated Add would throw ArgumentException.
            Category = new Dictionary<FeedbackCategory, string>();

            Category.Add(
                FeedbackCategory.CantSignIn,
                MainViewModel.Instance.GetStringResource("WP8_VIDEO_CantSignInText"));

            Category.Add(
                FeedbackCategory.ConnectedDevice,
                MainViewModel.Instance.GetStringResource("WP8_VIDEO_ConnectedDeviceText"));

            Category.Add(
                FeedbackCategory.DownloadingVideo,
                MainViewModel.Instance.GetStringResource("WP8_VIDEO_DownloadingVideoText"));

            Category.Add(
               FeedbackCategory.StreamingVideo,
               MainViewModel.Instance.GetStringResource("WP8_VIDEO_StreamingVideoText"));

            Category.Add(
               FeedbackCategory.GeneralError,
               MainViewModel.Instance.GetStringResource("WP8_VIDEO_GeneralErrorText"));

            Category.Add(
               FeedbackCategory.PlayingVideo,
               MainViewModel.Instance.GetStringResource("WP8_VIDEO_PlayingVideoText"));

            Category.Add(
               FeedbackCategory.Suggestion,
               MainViewModel.Instance.GetStringResource("WP8_VIDEO_SuggestionText"));

            Category.Add(
               FeedbackCategory.VideoFormat,
               MainViewModel.Instance.GetStringResource("WP8_VIDEO_VideoFormatText"));

            Category.Add(
               FeedbackCategory.WatchingTrailer,
               MainViewModel.Instance.GetStringResource("WP8_VIDEO_WatchingTrailerText"));

            Category.Add(
                FeedbackCategory.WrongVideoInfo,
                MainViewModel.Instance.GetStringResource("WP8_VIDEO_WrongVideoInfoText"));

            // SelectedCategory holds the display text, not the enum key, and PostFeedback sends
            // that text as it stands.
            this.SelectedCategory = Category[FeedbackCategory.Suggestion]; 
        }

        public bool IsLiked
        {
            get
            {
                return isLiked;
            }

            set
            {
                isLiked = value;
                RaisePropertyChanged("IsLiked");
                // IsSubmitable is derived from both flags, so bindings are told to re-read it
                // whenever either flag changes.
                RaisePropertyChanged("IsSubmitable");
            }
        }

        public bool IsDisliked
        {
            get
            {
                return isDisliked;
            }

            set
            {
                isDisliked = value;
                RaisePropertyChanged("IsDisliked");
                RaisePropertyChanged("IsSubmitable");
            }
        }

        /// <summary>
        /// Raises no change notification and stays null until set, so a null comment can be sent.
        /// </summary>
        public string Comments
        {
            get;
            set;
        }

        public Dictionary<FeedbackCategory, string> Category
        {
            get;
            set;
        }

        public ICommand SubmitCommand
        {
            get
            {
                // Created on first access; later reads return the same command instance.
                if (submitCommand == null)
                {
                    submitCommand = new RelayCommand(OnSubmitCommand);
                }
                return submitCommand;
            }
        }

        public int CharactersRemaining
        {
            get
            {
                return charactersRemaining;
            }
            set
            {
                charactersRemaining = value;
                RaisePropertyChanged("CharactersRemaining");
            }
        }

        public bool IsSubmitable
        {
            get
            {
                // True when either flag is set; OnSubmitCommand does not check it before posting.
                return IsLiked || IsDisliked;
            }
        }

        public string SelectedCategory { get; set; }

        private void OnSubmitCommand()
        {
            PostFeedback();
        }

        private void PostFeedback()
        {
            // If neither flag is set, an empty string is sent; if both are set, "Like" is sent
            // because IsLiked is checked first.
            string likedDisliked = string.Empty;
            if (IsLiked)
            {
                likedDisliked = "Like";
            }
            else if (IsDisliked)
            {
                likedDisliked = "Dislike";
            }

            // One GUID per submission links the three records that follow.
            string eventId = Guid.NewGuid().ToString();

            // Records "1" and "2" both use the Rating question number; "3" uses the Comment
            // question number.
            VortexReporter.SendFeedback("1", ((int)FeedbackQuestion.Rating).ToString(), likedDisliked, eventId);

            VortexReporter.SendFeedback("2", ((int)FeedbackQuestion.Rating).ToString(), SelectedCategory, eventId);

            VortexReporter.SendFeedback("3", ((int)FeedbackQuestion.Comment).ToString(), Comments, eventId);
        }
    }

    public class NewStoreViewModel : ResultItem
    {
        public List<Video> NewStoreList { get; set; }

        public override void SetResult(string data)
        {
            XDocument xmlDocument = null;
            try
            {
                // Throws on text that is not well-formed XML, which sends control to the catch
                // block.
                xmlDocument = XDocument.Parse(data);
            }
            catch (Exception e)
            {
                // On a parse failure the busy flag for "HomePage_NewTV" is cleared, Error is set
                // and NewStoreList is left unchanged. The success path does not clear the flag
                // here.
                MainViewModel.Instance.SetAppBusy("HomePage_NewTV", false);
                this.Error = ExceptionHandler.HandleError(data, e, null);
                return;
            }

            if (xmlDocument != null)
            {
                this.NewStoreList = XmlParsing(xmlDocument);
            }
        }

        public List<Video> XmlParsing(XDocument document)
        {
            var list = new List<Video>();

            // The root element must be named ContentManifest; if it has no Content child, an empty
            // list is returned.
            var element = document.Element("ContentManifest").Element("Content");

            if (element != null)
            {
                // Descendants searches every depth, so SlotGroup elements nested anywhere under
                // Content are visited in document order.
                var sd = element.Descendants("SlotGroup");

                foreach (var se in sd)
                {
                    // Each slot is parsed separately; a missing element or an unknown type name is
                    // reported and that slot is skipped while the loop continues.
                    try
                    {
                        var sl = se.Element("Slot");

                        var video = new Video();
                        // Every slash is removed from the first attribute of Action, and the
                        // result must exactly match a VideoType name; for example,
                        // "Video/MarketplaceMovie" becomes VideoMarketplaceMovie.
                        video.VideoType = (VideoType)Enum.Parse(
                            typeof(VideoType),
                            sl.Element("Action").FirstAttribute.Value.Replace(
                            "/",
                            string.Empty));
                        video.Id = sl.Element("Action").Element("Target").Value;
                        video.Name = sl.Element("Title").Value;
                        // Movies get 219x300 portrait thumbnails and all other types get 200x200
                        // square ones. The parameters are appended with "&", so ImageUrl is
                        // expected to carry a query string already.
                        video.ThumbnailUrl = video.VideoType == VideoType.VideoMarketplaceMovie ?
                                string.Format(
                                "{0}{1}", 
                                sl.Element("ImageUrl").Value,
                                "&width=219&height=300&contenttype=image/jpeg&resize=true") :
                                string.Format(
                                "{0}{1}",
                                sl.Element("ImageUrl").Value,
                                "&width=200&height=200&contenttype=image/jpeg&resize=true");

                        video.Image = new IsolatedImage(
                              video.ThumbnailUrl,
                              MainViewModel.Instance.Placeholders["PreviewVideoSmall"],
                              true,
                              true);
                        // The load is started and not awaited, so the video is added before its
                        // image arrives and shows the placeholder until then.
                        video.Image.LoadIsoImageAsync();
                        list.Add(video);

                        // Only the item just added is tested. Movie, movie, movie stops at three,
                        // and so does TV, TV, movie. Movie, movie, TV, movie runs on to the
                        // four-item limit.
                        if (list.Count == 3 && video.VideoType == VideoType.VideoMarketplaceMovie)
                        {
                            break;
                        }
                        if (list.Count == 4)
                        {
                            break;
                        }
                    }
                    catch (Exception exec)
                    {
                        ExtentionMethods.Unhandled(exec);
                    }
                }
            }
            return list;
        }
    }

    public class PersonalVideo : Video
    {
        public DateTime DateCreated { get; set; }

        public IsolatedImage SmallImage { get; set; }

        /// <summary>
        /// Plays the video from the phone's library in the player.
        /// </summary>
        public System.Windows.Input.ICommand PlayCommand
        {
            get
            {
                // A new command is built on each read, and the playback is created when the
                // command runs, using the current Id, Name and LocalVideoUrl.
                return new RelayCommand(() =>
                {
                    DaldaVan.ViewModel.PlayBack playBack = new DaldaVan.ViewModel.PlayBack
                    {
                        Id = Id,
                        DisplayName = Name,
                        Name = Name,
                        MediaType = VideoType.LocalVideo,
                        PlaybackType = PlaybackType.Personal,
                        PlayerSource = new Uri(LocalVideoUrl),
                    };
                    // The request id is made by formatting ServiceRequestIds.PlayerRequest with
                    // this video's Id.
                    MainViewModel.Instance.AddServiceAndNavigate(new PlayerRequest(string.Format(ServiceRequestIds.PlayerRequest, Id), playBack));
                });
            }
        }
    }

    public class PurchaseViewModel : ResultItem
    {
        /// <summary>
        /// The view model starts out busy until IsBusy is set to false.
        /// </summary>
        private bool isBusy = true;
        public string PurchaseUrl { get; set; }
        public PurchaseAction PurchaseAction { get; set; }
        public string ProductId { get; set; }
        public bool IsBusy
        {
            get
            {
                return isBusy;
            }
            set
            {
                isBusy = value;
                RaisePropertyChanged("IsBusy");
            }
        }

        public string FlowId { get; private set; }

        public string SignedOffer { get; set; }
        public string OfferId { get; set; }
        public PurchaseViewModel()
        {
            // A new GUID is made per instance and cannot be changed from outside the class.
            FlowId = Guid.NewGuid().ToString();
        }

        public void PrepareResult(string signedOffer, PurchaseAction purchaseAction, string productId)
        {
            // The assignments are queued to the UI dispatcher, so they run later. Code reading
            // these properties right after the call may still see the old values, and no change
            // notification is raised.
            MainVMBase.InstanceBase.Dispatcher.BeginInvoke(new Action<string>(s =>
            {
                this.PurchaseAction = purchaseAction;
                this.SignedOffer = signedOffer;
                this.ProductId = productId;
            }), "");
        }

    }
}
