// Stands in for the phone's media platform and the Player Framework as XBoxVideo's player page
// uses them (System.Windows.Media.MediaElement, MediaElementState, LicenseAcquirer;
// Microsoft.PlayerFramework's MediaPlayer, Caption and plugins;
// Microsoft.Devices' media history). The player keeps its source, position and state: opening a
// source raises MediaOpened (and MediaStarted when AutoPlay is on), Play/Pause/Stop change the
// state and raise CurrentStateChanged; no media is decoded or shown, so no licence challenge is
// ever raised. Media history keeps what it is given.
namespace System.Windows.Media
{
    using System;
    using System.Windows;

    public enum MediaElementState
    {
        Closed = 0,
        Opening = 1,
        Buffering = 2,
        Playing = 3,
        Paused = 4,
        Stopped = 5,
        Individualizing = 6,
        AcquiringLicense = 7,
    }

    /// <summary>The platform's licence acquirer; the stand-in player never asks it for a licence.</summary>
    public class LicenseAcquirer
    {
    }

    /// <summary>The element that shows the video; it keeps its layout settings.</summary>
    public class MediaElement : FrameworkElement
    {
        public Stretch Stretch { get; set; }

        public int NaturalVideoHeight { get; internal set; }
    }
}

namespace Microsoft.PlayerFramework
{
    using System;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    public enum PlayerState
    {
        Unloaded = 0,
        Pending = 1,
        Loading = 2,
        Loaded = 3,
        Opened = 4,
        Starting = 5,
        Started = 6,
        Ending = 7,
        Failed = 8,
    }

    public class MediaPlayerActionEventArgs : RoutedEventArgs
    {
    }

    /// <summary>A caption track: its description, where its text is, and the text once read.</summary>
    public class Caption
    {
        public string Description { get; set; }

        public Uri Source { get; set; }

        public object Payload { get; set; }
    }

    public interface IPlugin
    {
        MediaPlayer MediaPlayer { get; set; }
    }

    /// <summary>A player plugin: it is given the player it is added to.</summary>
    public abstract class PluginBase : IPlugin
    {
        public MediaPlayer MediaPlayer { get; set; }
    }

    public sealed class PluginsCollection : Collection<IPlugin>
    {
        private readonly MediaPlayer owner;

        internal PluginsCollection(MediaPlayer owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, IPlugin item)
        {
            base.InsertItem(index, item);
            item.MediaPlayer = this.owner;
        }
    }

    /// <summary>The Player Framework's player: keeps source, position, captions and state.</summary>
    public class MediaPlayer : ContentControl, IDisposable
    {
        private MediaElementState currentState = MediaElementState.Closed;

        private PlayerState playerState = PlayerState.Unloaded;

        private TimeSpan position;

        private Uri source;

        public MediaPlayer()
        {
            this.Plugins = new PluginsCollection(this);
            this.AvailableCaptions = new ObservableCollection<Caption>();
            this.MediaElement = new MediaElement();
            this.ControlPanel = new Grid();
            this.IsInteractive = true;
        }

        public event RoutedEventHandler MediaOpened;

        public event RoutedEventHandler MediaStarted;

        public event EventHandler<MediaPlayerActionEventArgs> MediaEnded;

        public event EventHandler<ExceptionRoutedEventArgs> MediaFailed;

        public event RoutedEventHandler CurrentStateChanged;

        public event RoutedPropertyChangedEventHandler<PlayerState> PlayerStateChanged;

        public event RoutedPropertyChangedEventHandler<TimeSpan> PositionChanged;

        public PluginsCollection Plugins { get; private set; }

        public ObservableCollection<Caption> AvailableCaptions { get; private set; }

        public Caption SelectedCaption { get; set; }

        public MediaElement MediaElement { get; private set; }

        /// <summary>Gets the panel of playback buttons.</summary>
        public FrameworkElement ControlPanel { get; private set; }

        public LicenseAcquirer LicenseAcquirer { get; set; }

        public Stretch Stretch { get; set; }

        public bool AutoPlay { get; set; }

        public bool IsFullScreen { get; set; }

        public bool IsFullScreenVisible { get; set; }

        public bool IsSkipAheadVisible { get; set; }

        public bool IsSkipBackVisible { get; set; }

        public bool IsBatterySaving { get; set; }

        public bool IsInteractive { get; set; }

        public TimeSpan UpdateInterval { get; set; }

        public TimeSpan? StartupPosition { get; set; }

        /// <summary>Gets the length of the media; the stand-in reads no media, so it stays zero.</summary>
        public TimeSpan Duration { get; private set; }

        public MediaElementState CurrentState
        {
            get { return this.currentState; }
        }

        public PlayerState PlayerState
        {
            get { return this.playerState; }
        }

        public TimeSpan Position
        {
            get
            {
                return this.position;
            }

            set
            {
                TimeSpan old = this.position;
                this.position = value;
                if (old != value && this.PositionChanged != null)
                {
                    this.PositionChanged(this, new RoutedPropertyChangedEventArgs<TimeSpan>(old, value));
                }
            }
        }

        /// <summary>Gets or sets the media; setting one opens it on the UI thread.</summary>
        public Uri Source
        {
            get
            {
                return this.source;
            }

            set
            {
                this.source = value;
                if (value != null)
                {
                    this.Open();
                }
            }
        }

        /// <summary>Gets the stream last given by SetSource.</summary>
        public Stream SourceStream { get; private set; }

        public void SetSource(Stream stream)
        {
            this.SourceStream = stream;
            if (stream != null)
            {
                this.Open();
            }
        }

        public void Play()
        {
            this.SetState(MediaElementState.Playing);
            this.SetPlayerState(PlayerState.Started);
        }

        public void Pause()
        {
            this.SetState(MediaElementState.Paused);
        }

        public void Stop()
        {
            this.Position = TimeSpan.Zero;
            this.SetState(MediaElementState.Stopped);
        }

        public void Close()
        {
            this.source = null;
            this.SourceStream = null;
            this.SetState(MediaElementState.Closed);
            this.SetPlayerState(PlayerState.Unloaded);
        }

        public void Dispose()
        {
            if (this.SourceStream != null)
            {
                this.SourceStream.Dispose();
                this.SourceStream = null;
            }
        }

        private void Open()
        {
            this.SetState(MediaElementState.Opening);
            this.SetPlayerState(PlayerState.Loading);
            this.Dispatcher.BeginInvoke(() =>
            {
                if (this.source == null && this.SourceStream == null)
                {
                    return;
                }

                if (this.StartupPosition.HasValue)
                {
                    this.Position = this.StartupPosition.Value;
                }

                this.SetPlayerState(PlayerState.Opened);
                if (this.MediaOpened != null)
                {
                    this.MediaOpened(this, new RoutedEventArgs { OriginalSource = this });
                }

                if (this.AutoPlay)
                {
                    this.Play();
                    if (this.MediaStarted != null)
                    {
                        this.MediaStarted(this, new RoutedEventArgs { OriginalSource = this });
                    }
                }
                else
                {
                    this.SetState(MediaElementState.Paused);
                }
            });
        }

        private void SetState(MediaElementState state)
        {
            if (this.currentState == state)
            {
                return;
            }

            this.currentState = state;
            if (this.CurrentStateChanged != null)
            {
                this.CurrentStateChanged(this, new RoutedEventArgs { OriginalSource = this });
            }
        }

        private void SetPlayerState(PlayerState state)
        {
            PlayerState old = this.playerState;
            if (old == state)
            {
                return;
            }

            this.playerState = state;
            if (this.PlayerStateChanged != null)
            {
                this.PlayerStateChanged(this, new RoutedPropertyChangedEventArgs<PlayerState>(old, state));
            }
        }
    }
}

namespace Microsoft.PlayerFramework.Adaptive
{
    /// <summary>Adaptive (smooth) streaming for the player.</summary>
    public class AdaptivePlugin : Microsoft.PlayerFramework.PluginBase
    {
    }
}

namespace Microsoft.PlayerFramework.TimedText
{
    /// <summary>Shows the player's selected caption.</summary>
    public class CaptionsPlugin : Microsoft.PlayerFramework.PluginBase
    {
    }
}

namespace Microsoft.PlayerFramework.TTML.CaptionSettings
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Microsoft.Phone.Controls;

    /// <summary>The caption settings popup: showing it puts its settings control into the given panel; closing raises PopupClosed.</summary>
    public class TTMLCaptionSettingsPlugin : Microsoft.PlayerFramework.PluginBase
    {
        private Panel host;

        private Control settingsControl;

        public event EventHandler PopupClosed;

        public Style CaptionSettingsControlStyle { get; set; }

        public bool IsPopupOpen { get; private set; }

        public void ShowSettingsPopup(PhoneApplicationPage page, Panel parent, bool showBackground)
        {
            this.host = parent;
            this.settingsControl = new Control { Style = this.CaptionSettingsControlStyle };
            if (parent != null)
            {
                parent.Children.Add(this.settingsControl);
            }

            this.IsPopupOpen = true;
        }

        /// <summary>Host side: closes the popup as its back or done button does.</summary>
        public void ClosePopup()
        {
            if (!this.IsPopupOpen)
            {
                return;
            }

            if (this.host != null)
            {
                this.host.Children.Remove(this.settingsControl);
            }

            this.IsPopupOpen = false;
            if (this.PopupClosed != null)
            {
                this.PopupClosed(this, EventArgs.Empty);
            }
        }
    }
}

namespace Microsoft.Devices
{
    using System.Collections.Generic;
    using System.IO;

    public class MediaHistoryItem
    {
        public MediaHistoryItem()
        {
            this.PlayerContext = new Dictionary<string, string>();
        }

        public string Title { get; set; }

        public Stream ImageStream { get; set; }

        public IDictionary<string, string> PlayerContext { get; private set; }
    }

    /// <summary>The phone hub's media history: keeps the now-playing item and the recent plays (newest first).</summary>
    public sealed class MediaHistory
    {
        private static readonly MediaHistory instance = new MediaHistory();

        private readonly List<MediaHistoryItem> recent = new List<MediaHistoryItem>();

        public static MediaHistory Instance
        {
            get { return instance; }
        }

        public MediaHistoryItem NowPlaying { get; set; }

        public void WriteRecentPlay(MediaHistoryItem item)
        {
            this.recent.Remove(item);
            this.recent.Insert(0, item);
        }
    }
}
