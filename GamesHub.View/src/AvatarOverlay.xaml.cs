namespace GamesHub.View
{
    using System;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using Contracts;
    using GamesHubNative;
    using Model;
    using Toolkit.Common;
    using Windows.Storage;
    using DrawingSurface = System.Windows.Controls.DrawingSurface;
    using UserControl = System.Windows.Controls.UserControl;

    /// <summary>
    /// Volitle control that holds a DrawingSurface and attaches it to a rendering code-behind.
    /// </summary>
    public partial class AvatarOverlay : UserControl
    {
        /// <summary>
        /// The name of this component of the View.
        /// </summary>
        private const string ComponentName = "AvatarOverlay";

        /// <summary>
        /// Game-specific code-behind for drawing the surface.
        /// </summary>
        private AvatarInterop avatarInterop;

        /// <summary>
        /// Indicates if the DrawingSurface is initialized and ready.
        /// </summary>
        private bool drawingSurfaceReady;

        /// <summary>
        /// Indicates whether or not the overhead initialization code has completed and the view model is ready.
        /// </summary>
        private bool viewModelReady;

        /// <summary>
        /// Initializes a new instance of the AvatarOverlay class.
        /// </summary>
        public AvatarOverlay()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets a value indicating whether the view model is ready,
        /// and the cached asset path information has been retrieved.
        /// </summary>
        public bool ViewModelReady
        {
            get
            {
                return this.viewModelReady;
            }

            set
            {
                this.viewModelReady = value;
                // Setting true again after setup builds a new AvatarInterop and reattaches it;
                // setting false only records the value.
                this.UpdateViewModel();
            }
        }

        /// <summary>
        /// Gets interface with the methods needed to commumincat with the avatar from XAML.
        /// This is cast to its interface in case the current implementation isn't using the avatar 
        /// and may not have the methods available.
        /// </summary>
        private ViewModel.IAvatarController Controller
        {
            get
            {
                // Null when the DataContext does not implement IAvatarController, in which case
                // setup and cleanup are skipped.
                return this.DataContext as ViewModel.IAvatarController;
            }
        }

        /// <summary>
        /// Safely retrieves the cache path and if anything goes wrong, resolves to an empty string.
        /// </summary>
        /// <returns>The path of current user's asset directory.</returns>
        private async Task<string> GetCachePath()
        {
            try
            {
                StorageFolder folder = await AvatarAssetManager.GetAssetCacheFolder();
                return folder.Path;
            }
            catch (Exception)
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// Marshals component state with the view model.
        /// </summary>
        private async void UpdateViewModel()
        {
            // Setup needs both the loaded surface and a ready view model. Whichever of Loaded or
            // the ViewModelReady setter arrives second does the work; the first returns here.
            if (!this.ViewModelReady || !this.drawingSurfaceReady)
            {
                return;
            }

            ViewModel.IAvatarController controller = this.Controller;
            if (controller == null)
            {
                return;
            }

            // This is async void, so setup resumes only after this task completes, when the setter
            // or Loaded handler has already returned.
            await Container.Instance.InitializationManager().GameFoundationReady;
            string cachePath = await this.GetCachePath();

            // Exceptions are swallowed because one escaping an async void method would be raised
            // on the UI thread; on failure the surface is left without content.
            try
            {
                // Create the native avatar library class.
                this.avatarInterop = new AvatarInterop(cachePath);

                // bind it to the surface.
                this.avatarInterop.WindowBounds = new Windows.Foundation.Size(
                    (float)this.DrawingSurface.ActualWidth,
                    (float)this.DrawingSurface.ActualHeight);
                // ScaleFactor is a percentage, so this turns logical size into physical pixels,
                // rounded to nearest: 333 × 1.5 = 499.5, plus 0.5 is 500, floored to 500.
                float width = (float)(this.DrawingSurface.ActualWidth * (Application.Current.Host.Content.ScaleFactor / 100.0f)) + 0.5f;
                float height = (float)(this.DrawingSurface.ActualHeight * (Application.Current.Host.Content.ScaleFactor / 100.0f)) + 0.5f;
                this.avatarInterop.NativeResolution = new Windows.Foundation.Size((float)Math.Floor(width), (float)Math.Floor(height));
                this.avatarInterop.RenderResolution = this.avatarInterop.NativeResolution;

                this.DrawingSurface.SetContentProvider(this.avatarInterop.CreateContentProvider());

                controller.SetupAvatar(this.avatarInterop.SceneSource);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets this wrapper's view model when the control is ready.
        /// </summary>
        /// <param name="sender">The drawing surface.</param>
        /// <param name="e">Event data.</param>
        private void DrawingSurface_Loaded(object sender, RoutedEventArgs e)
        {
            this.drawingSurfaceReady = true;
            this.UpdateViewModel();
        }

        /// <summary>
        /// Unloads the drawing surface.
        /// </summary>
        /// <param name="sender">The drawing surface.</param>
        /// <param name="e">Event data.</param>
        private void DrawingSurface_Unloaded(object sender, RoutedEventArgs e)
        {
            ViewModel.IAvatarController controller = this.Controller;
            if (controller != null)
            {
                controller.CleanupAvatar();
            }

            this.drawingSurfaceReady = false;
            // The field is cleared directly so the setter does not call UpdateViewModel; after a
            // reload, setup waits until ViewModelReady is set true again.
            this.viewModelReady = false;
            this.avatarInterop = null;
        }
    }
}
