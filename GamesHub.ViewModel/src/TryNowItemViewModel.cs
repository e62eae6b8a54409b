/*
 * Presents one "try now" entry of the collection for display. It exposes the product id and name
 * from the wrapped AppItemData, an icon loaded lazily from the thumbnail URL, a command that
 * launches the app by product id, a fixed subtitle, and a "Remove" contextual command that wraps
 * the command passed in. The item data must be non-null and is kept for the object's lifetime.
 */
namespace GamesHub.ViewModel
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media.Imaging;
    using GamesHub.Contracts;
    using GamesHub.Resource;
    using GamesHubNative;
    using Toolkit.Common;

    public class TryNowItemViewModel : IAppItemViewModel
    {
        #region Fields

        private BitmapImage icon;

        private ICommand launchApp;

        private AppItemData itemData;

        private AuxiliaryCommand removeAuxCommand;

        #endregion

        #region Constructors and Destructors

        public TryNowItemViewModel(
            AppItemData itemData,
            ICommand removeCommand)
        {
            if (itemData == null)
            {
                throw new ArgumentNullException("itemData");
            }

            this.itemData = itemData;

            this.CreateAuxiliaryCommand(removeCommand);
        }

        #endregion

        #region Public Properties

        public Guid ProductId
        {
            get
            {
                return this.itemData.ProductId;
            }
        }

        /// <summary>
        /// Created on first read and cached afterwards; new Uri throws if ThumbnailUrl is null or
        /// not an absolute URI, and in that case nothing is cached.
        /// </summary>
        public BitmapImage Icon
        {
            get
            {
                if (this.icon == null)
                {
                    this.icon = new BitmapImage(new Uri(this.itemData.ThumbnailUrl));
                    return this.icon;
                }

                return this.icon;
            }
        }

        public string Name
        {
            get
            {
                return this.itemData.Name;
            }
        }

        /// <summary>
        /// Created once on first read; it launches the app by ProductId with empty launch arguments
        /// and ignores the command parameter.
        /// </summary>
        public ICommand LaunchApp
        {
            get
            {
                if (this.launchApp == null)
                {
                    this.launchApp = new DelegateCommand(
                        p =>
                            {
                                Container.Instance.Launcher().LaunchApp(this.itemData.ProductId, string.Empty);
                            },
                        null);
                }

                return this.launchApp;
            }
        }

        /// <summary>
        /// Every item returns the same resource string, whatever the app.
        /// </summary>
        public string SubTitle
        {
            get
            {
                return Resource.Collections_TryNowSubTitle;
            }
        }

        public AuxiliaryCommand ContextualCommand
        {
            get
            {
                return this.removeAuxCommand;
            }
        }

        #endregion

        #region Other Members

        /// <summary>
        /// removeCommand is passed through without a null check, so the Remove entry carries
        /// whatever the caller supplied.
        /// </summary>
        private void CreateAuxiliaryCommand(ICommand removeCommand)
        {
            this.removeAuxCommand = new AuxiliaryCommand(GamesHub.Resource.Resource.MainPage_Collection_ContextMenu_Remove, removeCommand);
        }

        #endregion
    }
}
