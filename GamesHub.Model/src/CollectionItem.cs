namespace GamesHub.Model
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Threading.Tasks;
    using System.Windows.Media.Imaging;
    using Windows.ApplicationModel;
    using Windows.Foundation;
    using Windows.Phone.Storage.SharedAccess;
    using Windows.Storage;
    using GamesHub.Contracts;
    using GamesHub.Resource;
    using Toolkit.Common;

    /// <summary>
    /// Model class for a Collection Item
    /// </summary>
    public class CollectionItem
    {
        /// <summary>
        /// Name of component for tracing
        /// </summary>
        private const string ComponentName = "CollectionItem";

        /// <summary>
        /// appId cannot contain { and }
        /// </summary>
        private static readonly char[] appIdTrimChars = new char[] { '{', '}' };

        /// <summary>
        /// App Icon
        /// </summary>
        private BitmapImage icon;

        /// <summary>
        /// Name of the app
        /// </summary>
        private string name;

        /// <summary>
        /// Package instance
        /// </summary>
        private Package package;

        /// <summary>
        /// To get access to the installed package thumbnail
        /// </summary>
        private StorageFolder iconStorageFolder;

        /// <summary>
        /// TaskCompletionSource to ensure icon load not called anymore than once
        /// </summary>
        private TaskCompletionSource<bool> iconLoadSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="CollectionItem"/> class.
        /// </summary>
        /// <param name="package">Package instance</param>
        /// <param name="folder">Storage folder instance</param>
        internal CollectionItem(Package package, StorageFolder folder)
        {
            // A package whose name cannot be read is rejected here, so every instance has a
            // non-empty Name for the UI to display.
            if (package == null || !IsValidPackage(package))
            {
                throw new ArgumentException("package is null or invalid and cannot be displayed", "package");
            }

            // The folder is where icon copies are written and read, so every instance needs one
            // before LoadIcon runs.
            if (folder == null)
            {
                throw new ArgumentNullException("folder");
            }

            this.iconStorageFolder = folder;
            this.package = package;
            // The name is read once and kept, so later reads of Name never touch the package
            // again.
            this.name = GetPackageName(this.package);
        }

        /// <summary>Gets the AppId of the app.</summary>
        public string AppId
        {
            // Not cached like the name; each read goes to the package and yields an empty string
            // if the product id cannot be read.
            get { return GetAppId(this.package); }
        }

        /// <summary>
        /// Gets the App Icon of the apps.
        /// </summary>
        public BitmapImage Icon
        {
            // Stays null until LoadIcon has run and succeeded.
            get { return this.icon; }
        }

        /// <summary>
        /// Gets the Name of the apps.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
        }

        /// <summary>
        /// Method to check if the Package is suitable for showing in the UI
        /// </summary>
        /// <param name="package">The package to test</param>
        /// <returns>False if the name of the Package cannot be read</returns>
        public static bool IsValidPackage(Package package)
        {
            // Any failure reading the id counts as invalid, because GetPackageName turns
            // exceptions into an empty string.
            return !string.IsNullOrEmpty(GetPackageName(package));
        }

        /// <summary>
        /// Get the AppId
        /// </summary>
        /// <param name="package">The package to test</param>
        /// <returns>AppId for the package</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "System.Exception is what is thrown")]
        public static string GetAppId(Package package)
        {
            // Only a null package throws; any failure reading the id becomes an empty string
            // instead.
            if (package == null)
            {
                throw new ArgumentNullException("package");
            }

            try
            {
                // Product ids may carry braces, which GetFileName trims before using the id in a
                // file name.
                return package.Id.ProductId;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Launch the application
        /// </summary>
        /// <param name="parameters">Optional parameters that are passed onto the application as command line
        /// arguments</param>
        /// <returns>False if the launch of the app failed, True otherwise</returns>
        public async Task<bool> Launch(string parameters = "")
        {
            try
            {
                // Any launch failure is caught, so callers only ever see true or false, never an
                // exception.
                this.package.Launch(parameters);
                return true;
            }
            catch (Exception)
            {
                // The failure is shown to the user before returning false, so the call only
                // completes once the message box task completes.
                await Container.Instance.MessageBoxManager()
                                .Show(
                                    string.Format(
                                        CultureInfo.CurrentUICulture,
                                        Resource.Collection_LaunchAppFailedMessage,
                                        this.name),
                                        string.Empty,
                                        Resource.MessageBox_OKButtonText,
                                        MessageBoxPriority.High);
            }

            return false;
        }

        /// <summary>
        /// Loads the Icon of the app
        /// </summary>
        /// <returns>True if the icon was loaded succesfully, false otherwise</returns>
        public async Task<bool> LoadIcon()
        {
            // The single-load guard below uses an unsynchronized field, so it only holds when
            // every call comes from the UI thread.
            Container.Instance.ThreadManager().UIThread.AssertIsCurrentThread();
            // A second call waits on the first load's outcome instead of copying the file again; a
            // finished load, whether it succeeded or failed, is never retried.
            if (this.iconLoadSource != null)
            {
                return await this.iconLoadSource.Task;
            }

            // Set before the first await, so calls arriving while this load is suspended find it
            // and wait on it.
            this.iconLoadSource = new TaskCompletionSource<bool>();
            string iconFileName = string.Empty;
            string fileToken = string.Empty;

            bool isLoaded = false;
            try
            {
                // A package without a thumbnail token leaves isLoaded false, and that false is what
                // later callers receive.
                if (this.GetFileName(ref iconFileName, ref fileToken))
                {
                    isLoaded = await this.LoadIcon(iconFileName, fileToken);
                }
            }
            finally
            {
                // If LoadIcon throws, the source still completes with false so later callers do
                // not wait forever.
                this.iconLoadSource.TrySetResult(isLoaded);
            }

            return isLoaded;
        }

        /// <summary>
        /// Wrapper to get the package name
        /// </summary>
        /// <param name="package">Package instance to get its name</param>
        /// <returns>Returns the name of the package or empty string in case of error</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "System.Exception is what is thrown")]
        private static string GetPackageName(Package package)
        {
            try
            {
                // Reading package identity can throw for some packages, which is why all
                // exceptions are caught and mapped to an empty string.
                return package.Id.Name;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Wrapper to get icon file name
        /// </summary>
        /// <param name="iconFileName">Out variable for holding icon file name</param>
        /// <param name="fileToken">Out variable for holding file token</param>
        /// <returns>Returns true if iconFileName and fileToken were found, otherwise false</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Need to catch all exceptions")]
        private bool GetFileName(ref string iconFileName, ref string fileToken)
        {
            string sharedFileName = string.Empty;
            try
            {
                fileToken = this.package.GetThumbnailToken();
                sharedFileName = SharedStorageAccessManager.GetSharedFileName(fileToken);
                // Prefixing the product id keeps two packages whose shared files have the same
                // name from overwriting each other's icon in the same folder. For example, an id
                // {A1} with shared name icon.png gives A1_icon.png.
                iconFileName = this.package.Id.ProductId.Trim(appIdTrimChars) + "_" + sharedFileName;
            }
            catch (Exception)
            {
                // Any failure, including a missing token, means no icon; the ref values may
                // already be partly set, but callers ignore them when this returns false.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Load icon of the app
        /// </summary>
        /// <param name="iconFileName">File name of the icon</param>
        /// <param name="fileToken">File associated with the token</param>
        /// <returns>True if the icon was loaded successfully, false otherwise</returns>
        private async Task<bool> LoadIcon(string iconFileName, string fileToken)
        {
            IStorageFile iconFile = null;
            try
            {
                // A copy made by an earlier run is reused so the shared file is copied only once.
                iconFile = await this.iconStorageFolder.GetFileAsync(iconFileName);
            }
            catch (FileNotFoundException)
            {
                //// This would mean the file doesn't exist at the moment. We try to get the file in line
                iconFile = null;
            }

            if (iconFile == null)
            {
                // The file is copied from shared storage only when there is no local copy yet;
                // ReplaceExisting also overwrites any leftover file of the same name.
                iconFile = await SharedStorageAccessManager.CopySharedFileAsync(
                                this.iconStorageFolder,
                                iconFileName,
                                NameCollisionOption.ReplaceExisting,
                                fileToken);
                if (iconFile == null)
                {
                    return false;
                }
            }

            // The stream is disposed once SetSource has read it; the icon is only assigned after
            // decoding has been done.
            using (Stream fileStream = await iconFile.OpenStreamForReadAsync())
            {
                BitmapImage aclIcon = new BitmapImage();
                aclIcon.SetSource(fileStream);
                this.icon = aclIcon;
            }

            return true;
        }
    }
}
