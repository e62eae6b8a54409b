using System;
using System.ComponentModel;
using System.IO;
using System.IO.IsolatedStorage;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Imaging;

namespace BrataLio.ViewModel
{
    public enum ImageSize
    {
        VerySmall,
        Medium,
        Large200X200,
        ExtraLarge
    }

    /// <summary>
    /// An image loaded from an address, optionally kept in isolated storage so later loads (and
    /// offline use) read the stored copy. Value shows the placeholder until the image is there.
    /// </summary>
    public class IsolatedImage : INotifyPropertyChanged
    {
        private const string Folder = "ImageCache";
        private static readonly object Gate = new object();

        private readonly BitmapImage placeholder;
        private BitmapImage value;
        private string cacheFileName;
        private ImageSize size;
        private bool isCached;
        private bool showPlaceholder;

        /// <param name="isCached">Keep the downloaded image in isolated storage.</param>
        /// <param name="showPlaceholder">Show the placeholder while there is no image.</param>
        public IsolatedImage(string url, BitmapImage placeholder, bool isCached, bool showPlaceholder)
            : this(url, placeholder, ImageSize.Medium, isCached, showPlaceholder, false)
        {
        }

        /// <param name="loadNow">Start loading the address at once.</param>
        public IsolatedImage(string url, BitmapImage placeholder, ImageSize size, bool isCached, bool showPlaceholder, bool loadNow)
        {
            Url = url;
            this.placeholder = placeholder;
            this.size = size;
            this.isCached = isCached;
            this.showPlaceholder = showPlaceholder;
            value = showPlaceholder ? placeholder : null;
            if (loadNow && url != null)
            {
                LoadIsoImageAsync();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Url { get; private set; }

        public BitmapImage Value
        {
            get { return value; }
            private set
            {
                this.value = value;
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs("Value"));
                }
            }
        }

        /// <summary>
        /// Name of the stored copy; by default made from the address and size.
        /// </summary>
        public string CacheFileName
        {
            get
            {
                if (cacheFileName == null && Url != null)
                {
                    using (SHA1 sha = SHA1.Create())
                    {
                        return sha.ComputeHash(Url.ToUTF8ByteArray()).ByteToString() + "_" + size;
                    }
                }

                return cacheFileName;
            }
            set
            {
                cacheFileName = value;
            }
        }

        /// <summary>
        /// The most the image may be decoded to (the stand-in image does not decode, so it is only kept).
        /// </summary>
        public Size RestrictedDecodeSize { get; set; }

        /// <summary>
        /// Shows the stored copy, else fetches the address (and stores it when cached).
        /// </summary>
        public async Task LoadIsoImageAsync()
        {
            try
            {
                if (LoadIsoImages())
                {
                    return;
                }

                if (string.IsNullOrEmpty(Url))
                {
                    return;
                }

                byte[] data = await WebRequestHelper.DownloadBytesAsync(Url).ConfigureAwait(false);
                if (isCached)
                {
                    Store(data);
                }

                Show(data);
            }
            catch (Exception e)
            {
                e.Unhandled();
            }
        }

        /// <summary>
        /// Shows the stored copy when there is one; returns whether there was.
        /// </summary>
        public bool LoadIsoImages()
        {
            string name = CacheFileName;
            if (name == null)
            {
                return false;
            }

            byte[] data;
            lock (Gate)
            {
                using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    string path = Folder + "/" + name;
                    if (!store.FileExists(path))
                    {
                        return false;
                    }

                    using (Stream stream = store.OpenFile(path, FileMode.Open, FileAccess.Read))
                    using (MemoryStream copy = new MemoryStream())
                    {
                        stream.CopyTo(copy);
                        data = copy.ToArray();
                    }
                }
            }

            Show(data);
            return true;
        }

        /// <summary>
        /// Loads another address.
        /// </summary>
        public void LoadUrl(string url, ImageSize size, bool isCached = false, bool showPlaceholder = true)
        {
            Url = url;
            this.size = size;
            this.isCached = isCached;
            this.showPlaceholder = showPlaceholder;
            LoadIsoImageAsync();
        }

        /// <summary>
        /// Shows the image file at Url on this device (a video's own thumbnail).
        /// </summary>
        public void LoadImageFromFile()
        {
            try
            {
                if (!string.IsNullOrEmpty(Url) && File.Exists(Url))
                {
                    Show(File.ReadAllBytes(Url));
                }
            }
            catch (Exception e)
            {
                e.Unhandled();
            }
        }

        /// <summary>
        /// Drops the image (back to the placeholder).
        /// </summary>
        public void UnLoad()
        {
            Value = showPlaceholder ? placeholder : null;
        }

        private void Store(byte[] data)
        {
            lock (Gate)
            {
                using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    if (!store.DirectoryExists(Folder))
                    {
                        store.CreateDirectory(Folder);
                    }

                    using (Stream stream = store.OpenFile(Folder + "/" + CacheFileName, FileMode.Create, FileAccess.Write))
                    {
                        stream.Write(data, 0, data.Length);
                    }
                }
            }
        }

        private void Show(byte[] data)
        {
            BitmapImage image = new BitmapImage();
            using (MemoryStream stream = new MemoryStream(data))
            {
                image.SetSource(stream);
            }

            Value = image;
        }
    }
}
