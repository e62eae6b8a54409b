#region using directives

using System;
using System.Windows.Input;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Linq;
using System.Linq;
using System.Threading.Tasks;
using BrataLio.ViewModel;
using BrataLio.ViewModel.Reporting;
using System.Windows;

using XboxVideoNative.Service;
using XBoxVideo.ViewModel.Purchase;
using XBoxVideo.ViewModel.Search;
using XBoxVideo.Controls;
using DaldaVan.ViewModel;
#if WINDOWS_PHONE
using Microsoft.Phone.PersonalInformation;
#endif
#endregion

namespace XBoxVideo.ViewModel
{
    public class HomeViewModel : ResultItem
    {
        #region Data

        XNamespace atomns = "http://www.w3.org/2005/Atom";

        #endregion

        #region Fields

        VideoCollection recommendations;

        Video spotLightVideo1;
        Video spotlightVideo2;

        Video newTVVideo1;
        Video newTVVideo2;
        Video newTVVideo3;
        Video newTVVideo4;

        Video newMovieVideo1;
        Video newMovieVideo2;
        Video newMovieVideo3;

        VideoCollection collectionMovies;
        VideoCollection collectiontvSeries;
        ICommand allRecommendedCommand;
        private bool isCollectionLoaded;
        PersonalVideoCollection personalVideos;
        private bool isHomepageFullyLoaded;
        #endregion

        #region Constructor

        public HomeViewModel()
        {           
            Recommendations = new VideoCollection();            
            CollectionMovies = new VideoCollection() { MovieTileType = TileType.SmallMovieTile };
            CollectiontvSeries = new VideoCollection() { MovieTileType = TileType.SmallTVTile };
            MainViewModel.Instance.AuthenticationChanged += new EventHandler(Instance_AuthenticationChanged);
            PurchaseHistoryHelper.DownloadCompleted += new EventHandler(PurchaseHistoryHelper_DownloadCompleted);
        }

        #endregion

        #region Properties

        public Video RecentlyPlayedVideo
        {
            get
            {
                RecentlyPlayedVideo PlayedVideo = MainViewModel.Instance.AppSettings.RecentlyPlayedVideo;
                Video ReturnVideo = new Video();

                if (PlayedVideo != null)
                {
                    ReturnVideo.Id = PlayedVideo.Id;
                    ReturnVideo.Name = PlayedVideo.Name;
                    ReturnVideo.DisplayName = PlayedVideo.DisplayName;
                    ReturnVideo.DurationInSeconds = PlayedVideo.DurationInSeconds;
                    ReturnVideo.StreamLocationInfo = PlayedVideo.StreamLocationInfo;
                    if (PlayedVideo.VideoType == VideoType.LocalVideo)
                    {
                        ReturnVideo.LocalVideoUrl = PlayedVideo.PlayUrl;
                    }
                    ReturnVideo.IsClosedCaptioning = PlayedVideo.IsClosedCaptioning;
                    ReturnVideo.ClosedCaptions = PlayedVideo.ClosedCaptions;
                    ReturnVideo.VideoType = PlayedVideo.VideoType;
                    ReturnVideo.MediaId = PlayedVideo.MediaId;
                    ReturnVideo.ProviderContents = PlayedVideo.ProviderContents;
                    ReturnVideo.ShareUrl = PlayedVideo.ShareUrl;
                    ReturnVideo.BackgroundImageUrl = PlayedVideo.BackgroundImageUrl;
                    ReturnVideo.Image = new IsolatedImage(PlayedVideo.BackgroundImageUrl, MainViewModel.Instance.Placeholders["PreviewVideoSmall"], true, true);
                    ReturnVideo.Image.CacheFileName = string.Format("{0}_Wide", PlayedVideo.Id);
                    ReturnVideo.Image.LoadIsoImageAsync();
                    return ReturnVideo;
                }
                return null;
            }
        }

        public Video SpotLightVideo1
        {
            get
            {
                if (spotLightVideo1 == null)
                {
                    spotLightVideo1 = new Video();
                }
                return spotLightVideo1;
            }
            set
            {
                spotLightVideo1 = value;
                RaisePropertyChanged("SpotLightVideo1");
            }
        }

        public Video SpotLightVideo2
        {
            get
            {
                if (spotlightVideo2 == null)
                {
                    spotlightVideo2 = new Video();
                }
                return spotlightVideo2;
            }
            set
            {
                spotlightVideo2 = value;
                RaisePropertyChanged("SpotLightVideo2");
            }
        }

        public VideoCollection Recommendations
        {
            get
            {
                return recommendations;
            }
            set
            {
                recommendations = value;
                RaisePropertyChanged("Recommendations");
            }
        }

        public Video NewTVVideo1
        {
            get
            {
                if (newTVVideo1 == null)
                {
                    newTVVideo1 = new Video();
                }
                return newTVVideo1;
            }
            set
            {
                newTVVideo1 = value;
                RaisePropertyChanged("NewTVVideo1");
            }
        }

        public Video NewTVVideo2
        {
            get
            {
                if (newTVVideo2 == null)
                {
                    newTVVideo2 = new Video();
                }
                return newTVVideo2;
            }
            set
            {
                newTVVideo2 = value;
                RaisePropertyChanged("NewTVVideo2");
            }
        }

        public Video NewTVVideo3
        {
            get
            {                
                if (newTVVideo3 == null)
                {
                    newTVVideo3 = new Video();                    
                }
                return newTVVideo3;
            }
            set
            {                
                newTVVideo3 = value;
                RaisePropertyChanged("NewTVVideo3");
            }
        }

        public Video NewTVVideo4
        {
            get
            {
                if (newTVVideo4 == null)
                {
                    newTVVideo4 = new Video();
                }
                return newTVVideo4;
            }
            set
            {
                newTVVideo4 = value;
                RaisePropertyChanged("NewTVVideo4");
            }
        }


        //////////////////Movie tiles
        public Video NewMovieVideo1
        {
            get
            {
                if (newMovieVideo1 == null)
                {
                    newMovieVideo1 = new Video();
                }
                return newMovieVideo1;
            }
            set
            {
                newMovieVideo1 = value;
                RaisePropertyChanged("NewMovieVideo1");
            }
        }

        public Video NewMovieVideo2
        {
            get
            {
                if (newMovieVideo2 == null)
                {
                    newMovieVideo2 = new Video();
                }
                return newMovieVideo2;
            }
            set
            {
                newMovieVideo2 = value;
                RaisePropertyChanged("NewMovieVideo2");
            }
        }

        public Video NewMovieVideo3
        {
            get
            {
                if (newMovieVideo3 == null)
                {
                    newMovieVideo3 = new Video();
                }
                return newMovieVideo3;
            }
            set
            {
                newMovieVideo3 = value;
                RaisePropertyChanged("NewMovieVideo3");
            }
        }
        ////////////////////


        public VideoCollection CollectionMovies
        {
            get
            {
                return collectionMovies;
            }
            set
            {
                collectionMovies = value;
                RaisePropertyChanged("CollectionMovies");
            }
        }

        public VideoCollection CollectiontvSeries
        {
            get
            {
                return collectiontvSeries;
            }
            set
            {
                collectiontvSeries = value;
                RaisePropertyChanged("CollectiontvSeries");
            }
        }

        public ICommand AllRecommendedCommand
        {
            get
            {
                if (allRecommendedCommand == null)
                {
                    allRecommendedCommand = new RelayCommand(OnAllRecommendedCommand);
                }
                return allRecommendedCommand;
            }

        }

        public PersonalVideoCollection PersonalVideos
        {
            get
            {
                return personalVideos;
            }
            set
            {
                personalVideos = value;
                RaisePropertyChanged("HasPersonalVideosCollection");
                RaisePropertyChanged("PersonalVideos");
            }
        }

        public bool HasPurchasedVideos
        {
            get
            {
                if ((CollectiontvSeries.Collection.Count <= 0) && (CollectionMovies.Collection.Count <= 0))
                    return false;
                else
                    return true;
            }
        }

        public bool IsCollectionLoaded
        {
            get
            {
                return isCollectionLoaded;
            }
            set
            {
                isCollectionLoaded = value;
                RaisePropertyChanged("IsCollectionLoaded");
            }
        }

        public bool HasMoreMovieCollection
        {
            get
            { 
                return PurchaseHistoryHelper.GetMovieCollectionCount() > 4;           
            }
        }

        public bool HasMoreTvCollection
        {
            get
            {
                return PurchaseHistoryHelper.GetTVSeriesCollectionCount() > 4;                
            }
        }

        public bool HasPersonalVideosCollection
        {
            get
            {
                return (this.PersonalVideos != null && this.PersonalVideos.Collection.Count > 0);
            }
        }

        #endregion

        #region Methods

        public override void SetResult(string data)
        {            
            List<Video> SpotLightVideoList = new List<Video>();
            Video VideoToBeAdded;        
            XDocument XmlData = null;

            try
            {
                XmlData = XDocument.Parse(data);
            }
            catch (Exception ex)
            {
                base.Error = ExceptionHandler.HandleError(data, ex);
                return;
            }
            if (XmlData != null)
            {
                XElement ContentManifest = XmlData.Element("ContentManifest");
                XElement Content = ContentManifest.Element("Content");
                var slotGroups = Content.Descendants("SlotGroup");
                foreach (var slotgroup in slotGroups)
                {
                    try
                    {
                        XElement slot = slotgroup.Element("Slot");
                        //We are adding the first two items for spotlight
                        VideoToBeAdded = new Video();
                        VideoToBeAdded.VideoType = (VideoType)Enum.Parse(typeof(VideoType), slot.Element("Action").FirstAttribute.Value.Replace("/", ""));
                        VideoToBeAdded.Id = slot.Element("Action").Element("Target").Value;
                        if (slot.Element("Action").Element("ParentIdTarget") != null)
                        {
                            VideoToBeAdded.ParentId = slot.Element("Action").Element("ParentIdTarget").Value;
                            VideoToBeAdded.Id = slot.Element("Action").Element("EdsIdTarget").Value;
                        }
                        if (VideoToBeAdded.VideoType == VideoType.VideoMarketplaceEpisode)
                        {
                            VideoToBeAdded.MediaId = slot.Element("Action").Element("EdsIdTarget").Value;
                        }
                        VideoToBeAdded.Name = slot.Element("Title").Value;
                        VideoToBeAdded.ThumbnailUrl = slot.Element("ImageUrl").Value;
                        VideoToBeAdded.Image = new IsolatedImage(VideoToBeAdded.ThumbnailUrl, MainViewModel.Instance.Placeholders["PreviewVideoSmall"], true, true);
                        VideoToBeAdded.Image.LoadIsoImageAsync();
                        if ((VideoToBeAdded.VideoType == VideoType.VideoMarketplaceMovie) && MainViewModel.Instance.AppSettings.IsSupportingMovieStore)
                        {
                            SpotLightVideoList.Add(VideoToBeAdded);

                        }
                        else if (VideoToBeAdded.VideoType == VideoType.VideoMarketplaceSeries || VideoToBeAdded.VideoType == VideoType.VideoMarketplaceSeason
                            || VideoToBeAdded.VideoType == VideoType.VideoMarketplaceEpisode)
                        {
                            if (MainViewModel.Instance.AppSettings.IsSupportingTVStore)
                            {
                                SpotLightVideoList.Add(VideoToBeAdded);
                            }
                        }
                        else if (VideoToBeAdded.VideoType == VideoType.FlexHub)
                        {
                            SpotLightVideoList.Add(VideoToBeAdded);
                        } 
                      
                        if (SpotLightVideoList.Count >= 2)
                        {
                            break;
                        }

                    }
                    catch (Exception ex)
                    {
                        ex.Unhandled();
                    }

                }
                MainVMBase.InstanceBase.Dispatcher.BeginInvoke(new Action<string>((s) =>
                    {
                        if (SpotLightVideoList.Count > 0)
                            SpotLightVideo1 = SpotLightVideoList[0];
                        if (SpotLightVideoList.Count > 1)
                            SpotLightVideo2 = SpotLightVideoList[1];
                    }), "");
                
            }
            LoadCollection();
			if (MainViewModel.Instance.AppSettings.IsSupportingTVStore)
				LoadNewTV();
			if (MainViewModel.Instance.AppSettings.IsSupportingMovieStore)
				LoadNewMovies();
            
        }

       
        #region Load Spotlight

        public void LoadSpotlight()
        {
            SpotlightRequest spotlightRequest = MainViewModel.Instance.ServiceFactory.GetService(ServiceRequestIds.SpotlightRequest) as SpotlightRequest; 
            if (spotlightRequest == null)
            {
                spotlightRequest = new SpotlightRequest(ServiceRequestIds.SpotlightRequest);
                MainViewModel.Instance.ServiceFactory.AddService(spotlightRequest);                
            }
            else if (spotlightRequest.IsBusy)
                return;


            MainViewModel.Instance.SetAppBusy("HomePage_Spotlight", true);
            EventHandler spotlightDownloadFinished = null;            
            
                spotlightDownloadFinished = (s, e) =>
                    {
                        spotlightRequest.DownloadFinished -= spotlightDownloadFinished;
                        MainViewModel.Instance.SetAppBusy("HomePage_Spotlight", false);
                    };
            
            spotlightRequest.DownloadFinished += spotlightDownloadFinished;
            spotlightRequest.Execute();
        }

        #endregion

        #region LoadNewTV

        public void LoadNewTV()
        {
            NewStoreViewModel Result;
            NewStoreRequest newTVRequest = new NewStoreRequest(ServiceRequestIds.NewTVRequest);
            MainViewModel.Instance.SetAppBusy("HomePage_NewTV", true);
            newTVRequest.DownloadFinished += delegate(object sender, EventArgs de)
                {
                    Result = newTVRequest.Result as NewStoreViewModel;
                    int count = 0;
                    if (Result.NewStoreList != null)
                    {
                        count = (Result.NewStoreList != null && Result.NewStoreList.Count >= 4) ? 4 : Result.NewStoreList.Count;
                    }
                    if (count > 0)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            Result.NewStoreList[i].LoadIsoImages();
                        }
                        MainVMBase.InstanceBase.Dispatcher.BeginInvoke(new Action<string>((s) =>
                        {
                            NewTVVideo1 = Result.NewStoreList[0];
                            NewTVVideo2 = count > 1 ? Result.NewStoreList[1] : null;
                            NewTVVideo3 = count > 2 ? Result.NewStoreList[2] : null;
                            NewTVVideo4 = count > 3 ? Result.NewStoreList[3] : null;                            
                            MainViewModel.Instance.SetAppBusy("HomePage_NewTV", false);
                        }), "");
                    }

                };
            newTVRequest.Execute();
        }


        #endregion

        #region LoadNewMovies

        public void LoadNewMovies()
        {    
            NewStoreViewModel Result;
            NewStoreRequest newMoviesRequest = new NewStoreRequest(ServiceRequestIds.NewMoviesRequest);
            MainViewModel.Instance.SetAppBusy("HomePage_NewMovies", true);
            newMoviesRequest.DownloadFinished += delegate(object sender, EventArgs de)
                {
                    Result = newMoviesRequest.Result as NewStoreViewModel;
                    if (Result.NewStoreList != null)
                    {
                        int count = Math.Min(3, Result.NewStoreList.Count);
                        for (int i = 0; i < count; i++)
                        {
                             Result.NewStoreList[i].LoadIsoImages();
                        }
                        MainVMBase.InstanceBase.Dispatcher.BeginInvoke(new Action<string>((s) =>
                        {
                            NewMovieVideo1 = count > 0 ? Result.NewStoreList[0] : null;
                            NewMovieVideo2 = count > 1 ? Result.NewStoreList[1] : null;
                            NewMovieVideo3 = count > 2 ? Result.NewStoreList[2] : null;                          
                            MainViewModel.Instance.SetAppBusy("HomePage_NewMovies", false);
                        }), "");
                    }
                   
                };            
            newMoviesRequest.Execute();
        }

        #endregion
		
        #region LoadStoreRecommended

        public void LoadStoreRecommended()
        {
            if (MainViewModel.Instance.AppSettings.HashEdsGenericValue == null)
            {
                HashHelper.HashValueGenerated += HashHelper_HashValueGenerated;
            }
            else
            {
                StoreRecommendedRequest recommendedRequest = MainViewModel.Instance.ServiceFactory.GetService(string.Format(ServiceRequestIds.RecommendedRequest, 4)) as StoreRecommendedRequest;
                if (recommendedRequest == null)
                {
                    recommendedRequest = new StoreRecommendedRequest(string.Format(ServiceRequestIds.RecommendedRequest, 4), 20);
                    (recommendedRequest.Result as StoreRecommendedViewModel).TotalRecords = 4;
                    MainVMBase.InstanceBase.Dispatcher.BeginInvoke(new Action<string>((s) =>
                    {
                        Recommendations = (recommendedRequest.Result as StoreRecommendedViewModel).Recommendations;
                    }), "");
                    MainViewModel.Instance.ServiceFactory.AddService(recommendedRequest);                
                }
                else if (recommendedRequest.IsBusy)
                    return;
                recommendedRequest.ClearResult = MainViewModel.Instance.IsInternetAvailable;
                recommendedRequest.Execute();                
            }            
        }

        private void HashHelper_HashValueGenerated(object sender, EventArgs e)
        {
            HashHelper.HashValueGenerated -= HashHelper_HashValueGenerated;
            if (MainViewModel.Instance.IsSupportingForCurrentRegion)
                LoadStoreRecommended();
        }


        #endregion
        
        #region OnAllRecommendedCommand

        private void OnAllRecommendedCommand()
        {            
            StoreRecommendedRequest recommendedRequest = MainViewModel.Instance.ServiceFactory.GetService(string.Format(ServiceRequestIds.RecommendedRequest, 20)) as StoreRecommendedRequest;
            // One still fetching (another account's list) is replaced, as a busy request does not fetch again.
            if (recommendedRequest == null || recommendedRequest.IsBusy)
            {
                recommendedRequest = new StoreRecommendedRequest(string.Format(ServiceRequestIds.RecommendedRequest, 20), 20);
                MainViewModel.Instance.ServiceFactory.AddService(recommendedRequest);
            }
            if (MainViewModel.Instance.IsAuthenticated)
            {
                (recommendedRequest.Result as StoreRecommendedViewModel).DisplayName = MainViewModel.Instance.GetStringResource("WP8_VIDEO_StoreRecommendedText");
            }
            else
            {
                (recommendedRequest.Result as StoreRecommendedViewModel).DisplayName = MainViewModel.Instance.GetStringResource("WP8_VIDEO_PopularMoviesText");
            }
            // A kept list may be another account's (or the signed-out one's): fetched again, as home's is.
            recommendedRequest.ClearResult = MainViewModel.Instance.IsInternetAvailable;
            recommendedRequest.Execute();
            
            MainViewModel.Instance.Navigate((string.Format(ServiceRequestIds.RecommendedRequest, 20)));
        }

       
        #endregion

        #region Load And Populate Missing Parts

        public async Task PopulateMissingParts()
        {
            if (!isHomepageFullyLoaded)
            {
                isHomepageFullyLoaded = true;


                if (Recommendations.Collection.Count == 0)
                {
                    isHomepageFullyLoaded = false;
                    if (MainViewModel.Instance.AppSettings.HashEdsGenericValue == null)
                    {
                        HashHelper.GenerateGenericHashValue();
                        HashHelper.HashValueGenerated += HashHelper_HashValueGenerated;
                    }
                    else
                    {
                        LoadStoreRecommended();
                    }
                }
                
                if (string.IsNullOrEmpty(SpotLightVideo1.Name) || string.IsNullOrEmpty(SpotLightVideo2.Name))
                {
                    isHomepageFullyLoaded = false;
                    LoadSpotlight();
                }
            }        
        }
        #endregion


        #region LoadCollection

        public void LoadCollection()
        {
            if (MainViewModel.Instance.IsAuthenticated)
            {
                MainViewModel.Instance.SetAppBusy("HomePage_Collection", true);
                
                if (PurchaseHistoryHelper.IsDownloadCompleted)
                    GetPurchasedMovies();

            }

        }

        void PurchaseHistoryHelper_DownloadCompleted(object sender, EventArgs e)
        {
            PurchaseHistoryHelper.DownloadCompleted -= PurchaseHistoryHelper_DownloadCompleted;
            GetPurchasedMovies();
        }

        void Instance_AuthenticationChanged(object sender, EventArgs e)
        {
            IsCollectionLoaded = false;
            if (MainViewModel.Instance.IsAuthenticated)
            {
                MainViewModel.Instance.SetAppBusy("HomePage_Collection", true);
                if (PurchaseHistoryHelper.IsDownloadCompleted)
                    GetPurchasedMovies();
            }
            else
            {
                MainViewModel.Instance.SetAppBusy("HomePage_Collection", false);
                //Clear Recently Played Video's
                if (MainViewModel.Instance.AppSettings.RecentlyPlayedVideo != null && MainViewModel.Instance.AppSettings.RecentlyPlayedVideo.VideoType != VideoType.LocalVideo)
                {
                    MainViewModel.Instance.ClearRecentlyPlayedVideo();
                }

                //Clear the purchased item list
                CollectionMovies.Collection.Clear();
                CollectiontvSeries.Collection.Clear();
            }

        }

        public void GetPurchasedMovies()
        {            
            MainVMBase.InstanceBase.Dispatcher.BeginInvoke(new Action<string>((s) =>
            {
                int i = 0;
                List<Video> movies = PurchaseHistoryHelper.GetMovieCollection(4);
                var moviesToRemove = CollectionMovies.Collection.Where(col => !movies.Any(ph => ph.Id == col.Id)).ToList();

                foreach (Video video in moviesToRemove)
                {
                    CollectionMovies.Collection.Remove(video);
                }
                i = 0;
                foreach (Video item in movies)
                {
                    
                    if (!CollectionMovies.Collection.Any(p => p.Id == item.Id))
                    {
                        if (this.CollectionMovies.Collection.Count >= 4)
                            this.CollectionMovies.Collection.RemoveAt(this.CollectionMovies.Collection.Count - 1);

                        CollectionMovies.Collection.Insert(i, item);
                    }
                    i++;
                }
                i = 0;
                List<Video> tvSeries = PurchaseHistoryHelper.GetTVSeriesCollection(4);
                moviesToRemove = CollectiontvSeries.Collection.Where(col => !tvSeries.Any(ph => ph.Id == col.Id)).ToList();

                foreach (Video video in moviesToRemove)
                {
                    CollectiontvSeries.Collection.Remove(video);
                }
                i = 0;
                foreach (var item in tvSeries)
                {
                    if (!CollectiontvSeries.Collection.Any(p => p.Id == item.Id))
                    {
                        if (this.CollectiontvSeries.Collection.Count >= 4)
                            this.CollectiontvSeries.Collection.RemoveAt(this.CollectiontvSeries.Collection.Count - 1);

                        CollectiontvSeries.Collection.Insert(i, item);
                        i++;
                    }
                }

                MainViewModel.Instance.SetAppBusy("HomePage_Collection", false);
                RaisePropertyChanged("HasPurchasedVideos");
                RaisePropertyChanged("HasMoreMovieCollection");
                RaisePropertyChanged("HasMoreTvCollection");
                IsCollectionLoaded = true;
            }),"");
        }

        public void SetExpiryForRentedMovies()
        {
            foreach (var video in CollectionMovies.Collection)
            {
                if (PurchaseHistoryHelper.IsRented(video.Id))
                {
                    PurchaseHistoryHelper.SetExpiryTime(video);
                }
            }
        }


        #endregion

        #region LoadPersonalVideos
        //Load personal videos        
        public async Task LoadPersonalVideos()
        {
            PersonalVideoCollection videos = new PersonalVideoCollection();

            List<PersonalVideo> personalVideos = await MainViewModel.Instance.LoadPersonalVideos(8);
            
            bool clearFlag = false;            
            if (!clearFlag && PersonalVideos != null && PersonalVideos.Collection.Count != personalVideos.Count)
            {
                clearFlag = true;
            }
            foreach (PersonalVideo personalVideo in personalVideos)
            {
                if (!clearFlag && PersonalVideos != null && PersonalVideos.Collection.Count > 0)
                {
                    if (!PersonalVideos.Collection.Any(p => p.Id == personalVideo.Id && p.Name == personalVideo.Name))
                    {
                        clearFlag = true;   
                    }                    
                }
                videos.Collection.Add(personalVideo);
                personalVideo.Image.RestrictedDecodeSize = new Size(0,90);
                personalVideo.Image.LoadImageFromFile();
                if (videos.Collection.Count >= 8)
                    break;
            }           

            MainVMBase.InstanceBase.Dispatcher.BeginInvoke(new Action<string>((s) =>
            {
                if (this.PersonalVideos == null || this.PersonalVideos.Collection.Count == 0 || clearFlag || personalVideos.Count == 0)
                {               
                    this.PersonalVideos = videos;
                    this.PersonalVideos.MovieTileType = TileType.SmallPersonalVideoTile;
                
                    if (this.PersonalVideos.Collection.Count>0 && this.PersonalVideos.Collection[this.PersonalVideos.Collection.Count - 1].Image != null)
                    {
                        Video video = this.PersonalVideos.Collection[this.PersonalVideos.Collection.Count - 1];
                        video.Image.RestrictedDecodeSize = new Size(0, 90);
                        video.Image.LoadImageFromFile();                        
                    }
                }
            }),"");
        }      
        #endregion
        #endregion
    }
}
