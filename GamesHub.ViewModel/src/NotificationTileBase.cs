namespace GamesHub.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows.Input;

    /// <summary>
    /// Class models a base notification tile
    /// </summary>
    public abstract class NotificationTileBase : IAuxiliaryCommandsContainer
    {
        /// <summary>
        /// Group name or tag for notification group with inanimate tiles.
        /// </summary>
        public const string InanimateGroupName = "InanimateGroup";

        /// <summary>
        /// Group name or tag for notification group with animate tiles.
        /// </summary>
        public const string AnimatedGroupName = "AnimatedGroup";

#pragma warning disable SA1600 // ElementsMustBeDocumented
        private const string ComponentName = "NotificationTileBase";
        private const string AvatarBodyUri = "https://avatar-ssl.xboxlive.com/avatar/{0}/avatar-body.png";
        /// <summary>
        /// Created lazily on first read and then reused, so bindings always get the same command
        /// instance.
        /// </summary>
        private ICommand pressedCommand;

        /// <summary>
        /// An empty or null gamertag makes SenderAvatar null.
        /// </summary>
        public abstract string SenderGamertag { get; }

        public abstract DateTime SentDateTime { get; }

        public abstract string NotificationType { get; }

        protected abstract void PressedAction();
#pragma warning restore SA1600 // ElementsMustBeDocumented

        /// <summary>
        /// Gets action performed on tile being pressed.
        /// </summary>
        public ICommand PressedCommand
        {
            get
            {
                if (this.pressedCommand == null)
                {
                    // The command parameter is ignored; the pressed action depends only on the
                    // tile's own data.
                    this.pressedCommand = new Toolkit.Common.DelegateCommand(p => { this.PressedAction(); });
                }

                return this.pressedCommand;
            }
        }

        /// <summary>
        /// Gets actual message/content of notification to show to user.
        /// </summary>
        public virtual string Message
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets source of notification, typically name of application that triggered notification & displayed on tile UI.
        /// </summary>
        public virtual string NotificationSource
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets a value indicating whether notification type to be shown with bold font on UI or not.
        /// </summary>
        public virtual bool ShowBoldNotificationType
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a collection of commands for Multi-select command bar
        /// </summary>
        public virtual IList<AuxiliaryCommand> Commands
        {
            get
            {
                // Null means the tile offers no auxiliary commands; the game invite tile overrides
                // this with a list.
                return null;
            }
        }

        /// <summary>
        /// Gets image URL for notification tile.
        /// </summary>
        public virtual string ImageUrl
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether notification tile is
        /// one sided or not from UI perspective.
        /// </summary>
        public virtual bool IsOneSided
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets value indicating the default tag for notification tile.
        /// </summary>
        public virtual string GroupTag
        {
            get
            {
                // By default tiles are in the inanimate group; game invite tiles use the animated
                // group.
                return InanimateGroupName;
            }
        }

        /// <summary>
        /// Gets sender's avatar URL
        /// </summary>
        public string SenderAvatar
        {
            get
            {
                // Without a gamertag there is no avatar URL to build, so null is returned instead
                // of a URL with an empty slot.
                if (!string.IsNullOrEmpty(this.SenderGamertag))
                {
                    // The gamertag is put into the URL as is, with no escaping. For example, a tag
                    // of "Player1" gives .../avatar/Player1/avatar-body.png.
                    return string.Format(CultureInfo.InvariantCulture, NotificationTileBase.AvatarBodyUri, this.SenderGamertag);
                }

                return null;
            }
        }
    }
}
