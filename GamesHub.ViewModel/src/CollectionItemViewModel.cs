using Toolkit.Common;

namespace GamesHub.ViewModel
{
    using System;
    using System.Windows.Input;
    using System.Windows.Media.Imaging;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using GamesHub.Resource;

    /// <summary>
    /// ViewModel wrapper for collection items
    /// </summary>
    public class CollectionItemViewModel : NotifyPropertyBase, IAppItemViewModel
    {
        /// <summary>
        /// Type name used in logging
        /// </summary>
        private const string ComponentName = "CollectionItemViewModel";

        /// <summary>
        /// Inner data item
        /// </summary>
        private CollectionItem collectionItem;

        /// <summary>
        /// Inner image
        /// </summary>
        private BitmapImage icon;

        /// <summary>
        /// Inner launch command
        /// </summary>
        private ICommand launchCommand;

        /// <summary>
        /// Flags if the caller tried to call the task
        /// </summary>
        private bool loadIconInvoked;

        /// <summary>
        /// rate and review command
        /// </summary>
        private AuxiliaryCommand rateAndReviewCommand;

        /// <summary>
        /// Initializes a new instance of the CollectionItemViewModel class.
        /// </summary>
        /// <param name="item">Collection item information</param>
        public CollectionItemViewModel(CollectionItem item)
            : base()
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            this.collectionItem = item;

            // Created eagerly so that ContextualCommand never returns null.
            this.CreateAuxiliaryCommand();
        }

        /// <summary>
        /// Gets or sets an image icon for the collection item
        /// </summary>
        public BitmapImage Icon
        {
            get
            {
                // The first read of Icon starts an asynchronous load and returns null; setting
                // Icon later notifies bindings to read it again.
                if (this.icon == null)
                {
                    this.LoadIcon();
                }

                return this.icon;
            }

            set
            {
                this.SetPropertyValue(ref this.icon, value);
            }
        }

        /// <summary>
        /// Gets a string name for the collection item
        /// </summary>
        public string Name
        {
            get
            {
                return this.collectionItem.Name;
            }
        }

        /// <summary>
        /// Gets a command for launching the collection item
        /// </summary>
        public ICommand LaunchApp
        {
            get
            {
                if (this.launchCommand == null)
                {
                    this.launchCommand = new DelegateCommand(
                        async (p) =>
                        {
                            // Passes an empty launch argument.
                            await this.collectionItem.Launch(string.Empty);
                        });
                }

                return this.launchCommand;
            }
        }

        /// <summary>
        /// Gets sub title for the collection item
        /// </summary>
        public string SubTitle
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets auxiliary menu command
        /// </summary>
        public AuxiliaryCommand ContextualCommand
        {
            get
            {
                return this.rateAndReviewCommand;
            }
        }

        /// <summary>
        /// Static method for rate and review selection
        /// </summary>
        /// <param name="appId">app id</param>
        private static void RateAndReviewApp(string appId)
        {
            if (string.IsNullOrEmpty(appId))
            {
                // Unparsable ids are ignored silently; only empty or null throws.
                throw new ArgumentNullException("appId");
            }

            Guid id;
            if (Guid.TryParse(appId, out id))
            {
                Container.Instance.Launcher().LaunchReviewApp(id);
            }
        }

        /// <summary>
        /// Calls the task to load the icon
        /// </summary>
        private async void LoadIcon()
        {
            this.Container().ThreadManager().UIThread.AssertIsCurrentThread();

            // Keeps repeated reads of Icon, made before the load finishes, from starting duplicate
            // loads.
            if (this.loadIconInvoked == true)
            {
                return;
            }

            this.loadIconInvoked = true;

            try
            {
                if (await this.collectionItem.LoadIcon())
                {
                    this.Icon = this.collectionItem.Icon;
                }
            }
            catch (Exception)
            {
                // Resetting the flag lets the next read of Icon retry after a failed load.
                this.loadIconInvoked = false;
            }
        }

        /// <summary>
        /// create rate and review command
        /// </summary>
        private void CreateAuxiliaryCommand()
        {
            this.rateAndReviewCommand = new AuxiliaryCommand(Resource.MainPage_Collection_ContextMenu_RateAndReview, new DelegateCommand((p) =>
            {
                CollectionItemViewModel.RateAndReviewApp(this.collectionItem.AppId);
            }));
        }
    }
}
