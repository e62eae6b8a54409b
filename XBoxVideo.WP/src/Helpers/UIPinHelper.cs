using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using BrataLio.BaseUI;
using BrataLio.ViewModel;
using Microsoft.Phone.Shell;
using XBoxVideo.ViewModel;
using XBoxVideo.WP.UserControls;

namespace XBoxVideo.WP.Helpers
{
    /// <summary>
    /// Start tiles: the app tile shows the video last played, a details page can pin its title,
    /// and tile pictures are composed from the tile controls into isolated storage.
    /// </summary>
    public static class UIPinHelper
    {
        private const int TileSize = 336;
        private const int WideTileWidth = 691;

        /// <summary>
        /// The app tile goes back to its plain front (no video, no back).
        /// </summary>
        public static void ClearLiveTile()
        {
            ShellTile appTile = ShellTile.ActiveTiles.FirstOrDefault();
            if (appTile != null)
            {
                appTile.Update(new FlipTileData
                {
                    Title = string.Empty,
                    BackTitle = string.Empty,
                    BackContent = string.Empty,
                    BackgroundImage = new Uri(string.Empty, UriKind.Relative),
                    BackBackgroundImage = new Uri(string.Empty, UriKind.Relative),
                    WideBackgroundImage = new Uri(string.Empty, UriKind.Relative),
                    WideBackBackgroundImage = new Uri(string.Empty, UriKind.Relative),
                });
            }
        }

        /// <summary>
        /// The app tile shows the video being watched: its picture on the wide back and its name.
        /// </summary>
        public static void UpdateLiveTile(string name, BitmapImage image, bool isMovie)
        {
            UpdateAppTile(name, image, isMovie, "/shared/ShellContent/LiveTileWideBack.jpg");
        }

        /// <summary>
        /// As UpdateLiveTile for a personal video, whose picture may be missing.
        /// </summary>
        public static void UpdateLiveTile_PersonalVideos(string name, BitmapImage image, bool isMovie)
        {
            UpdateAppTile(name, image, isMovie, "/shared/ShellContent/LiveTilePersonalWideBack.jpg");
        }

        /// <summary>
        /// The front of a pinned title: its name and picture on the tile control, written as a
        /// picture to fileName.
        /// </summary>
        public static void ComposeTileToDisk(string fileName, PinTileControl control, string name, BitmapImage image)
        {
            control.Title = name;
            control.Image = image;
            WriteTile(fileName, control, TileSize, TileSize);
        }

        /// <summary>
        /// The back of a pinned title: its name on the back tile control, written to fileName.
        /// </summary>
        public static void ComposeBackTileToDisk(string fileName, PinTileBackControl control, string name, bool isWide)
        {
            control.Title = name;
            WriteTile(fileName, control, isWide ? WideTileWidth : TileSize, TileSize);
        }

        /// <summary>
        /// The picture of the video hub's history entry, written to path; returns the path.
        /// </summary>
        public static string ComposeTileMusicHubAndWriteToDisk(string path, PinTileMusicHubControl control, BitmapImage image, bool isMovie)
        {
            control.Image = image;
            control.IsMovie = isMovie;
            WriteTile(path, control, TileSize, TileSize);
            return path;
        }

        /// <summary>
        /// The start tile that opens the request with that id, or null when it is not pinned.
        /// </summary>
        public static ShellTile FindTile(string id)
        {
            string uri = TileUri(id).OriginalString;
            return ShellTile.ActiveTiles.FirstOrDefault(t => t.NavigationUri.OriginalString == uri);
        }

        /// <summary>
        /// Makes the start tile of the page's request match the result's IsPinnedToTile (creating
        /// it from the result's tile data, or removing it) and shows the pin button's state. A
        /// pinned request's state (pinned, not temporary) is kept under its id in the settings, for
        /// the page to rebuild it at a start from the tile.
        /// </summary>
        public static void UpdatePinnedState<T>(BaseUserControl page, T dataContext, ApplicationBarIconButton pinButton) where T : ResultItem
        {
            IServiceRequest service = MainVMBase.InstanceBase.ServiceFactory.GetService(dataContext);
            if (service == null)
            {
                return;
            }

            Uri navigationUri = TileUri(service.Id);
            ShellTile tile = FindTile(service.Id);
            service.IsPinnedToTile = dataContext.IsPinnedToTile;
            if (dataContext.IsPinnedToTile && tile == null)
            {
                CustomTileData tileData = dataContext.PinTileData;
                ShellTile.Create(navigationUri, new FlipTileData
                {
                    Title = tileData.Title,
                    BackTitle = tileData.BackTitle,
                    SmallBackgroundImage = tileData.SmallBackgroundImage,
                    BackgroundImage = tileData.BackgroundImage,
                    BackBackgroundImage = tileData.BackBackgroundImage,
                    WideBackgroundImage = dataContext.SupportsWideTile ? tileData.WideBackgroundImage : null,
                    WideBackBackgroundImage = dataContext.SupportsWideTile ? tileData.WideBackBackgroundImage : null,
                }, dataContext.SupportsWideTile);
                IsolatedStorageSettings.ApplicationSettings[service.Id] = ((ServiceRequestBase)service).WriteToState();
            }
            else if (!dataContext.IsPinnedToTile && tile != null)
            {
                tile.Delete();
                IsolatedStorageSettings.ApplicationSettings.Remove(service.Id);
            }

            if (pinButton != null)
            {
                pinButton.IconUri = new Uri(dataContext.IsPinnedToTile ? "/Assets/AppBar/unpin.png" : "/Assets/AppBar/pin.png", UriKind.Relative);
                pinButton.Text = MainViewModel.Instance.GetStringResource(dataContext.IsPinnedToTile ? "WP8_VIDEO_UnpinText" : "WP8_VIDEO_PinText");
            }
        }

        /// <summary>
        /// The address a request's tile opens: the app's one page showing that request.
        /// </summary>
        private static Uri TileUri(string id)
        {
            return new Uri("/BasePage.xaml?id=" + id, UriKind.Relative);
        }

        private static void UpdateAppTile(string name, BitmapImage image, bool isMovie, string wideBackFile)
        {
            ShellTile appTile = ShellTile.ActiveTiles.FirstOrDefault();
            if (appTile == null)
            {
                return;
            }

            PinTileMusicHubControl control = new PinTileMusicHubControl { Image = image, IsMovie = isMovie };
            WriteTile(wideBackFile, control, WideTileWidth, TileSize);
            appTile.Update(new FlipTileData
            {
                BackTitle = name,
                WideBackBackgroundImage = new Uri("isostore:" + wideBackFile, UriKind.Absolute),
            });
        }

        private static void WriteTile(string fileName, UIElement control, int width, int height)
        {
            WriteableBitmap bitmap = new WriteableBitmap(control, null);
            using (IsolatedStorageFile storage = IsolatedStorageFile.GetUserStoreForApplication())
            {
                string folder = Path.GetDirectoryName(fileName.TrimStart('/'));
                if (!string.IsNullOrEmpty(folder) && !storage.DirectoryExists(folder))
                {
                    storage.CreateDirectory(folder);
                }

                using (IsolatedStorageFileStream stream = storage.CreateFile(fileName.TrimStart('/')))
                {
                    bitmap.SaveJpeg(stream, width, height, 0, 100);
                }
            }
        }
    }
}
