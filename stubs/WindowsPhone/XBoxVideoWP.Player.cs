// Stands in for the phone's media platform and the Player Framework as XBoxVideo's player page
// uses them (System.Windows.Media.MediaElement, MediaElementState, LicenseAcquirer;
// Microsoft.PlayerFramework's MediaPlayer, Caption and plugins;
// Microsoft.Devices' media history). The player keeps its source, position and state: opening a
// source raises MediaOpened (and MediaStarted when AutoPlay is on), Play/Pause/Stop change the
// state and raise CurrentStateChanged; no media is decoded or shown. A local file that is missing
// fails the media. Protected media (any network source, which the store streams with PlayReady,
// and a local file or stream carrying a PlayReady header) first asks the player's licence
// acquirer for a licence; the stand-in has no PlayReady runtime to bind one, so protected media
// then fails, saying whether the licence was refused. Media history keeps what it is given.
namespace System.Windows.Media
{
    using System;
    using System.IO;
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

    /// <summary>
    /// The platform's licence acquirer: the player asks it for a licence (OnAcquireLicense with the
    /// challenge) and it answers with SetLicenseResponse (null: none). The platform's own has no
    /// licence server here, so it answers none; an app's subclass makes its own request.
    /// </summary>
    public class LicenseAcquirer
    {
        private Action<Stream> answer;

        public Uri LicenseServerUriOverride { get; set; }

        /// <summary>Player side: asks for a licence for the challenge; the answer comes to <paramref name="answered"/>.</summary>
        internal void Acquire(Stream challenge, Action<Stream> answered)
        {
            this.answer = answered;
            this.OnAcquireLicense(challenge, this.LicenseServerUriOverride);
        }

        protected virtual void OnAcquireLicense(Stream licenseChallenge, Uri licenseServerUri)
        {
            this.SetLicenseResponse(null);
        }

        protected void SetLicenseResponse(Stream licenseResponse)
        {
            Action<Stream> answered = this.answer;
            this.answer = null;
            if (answered != null)
            {
                answered(licenseResponse);
            }
        }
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
    using System.Text;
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
            this.LicenseAcquirer = new LicenseAcquirer();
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

                if (this.source != null && this.source.IsAbsoluteUri && this.source.IsFile && !File.Exists(this.source.LocalPath))
                {
                    this.Fail("4001 AG_E_NETWORK_ERROR: " + this.source.LocalPath + " cannot be opened.");
                    return;
                }

                if (this.IsProtected())
                {
                    this.SetState(MediaElementState.AcquiringLicense);
                    this.LicenseAcquirer.Acquire(new MemoryStream(Encoding.UTF8.GetBytes("<LicenseChallenge/>")), response => this.Fail(response == null
                        ? "License acquisition failed: the licence for this media was refused."
                        : "The licence cannot be bound: the stand-in player has no PlayReady runtime."));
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

        /// <summary>
        /// Network media is protected (the store streams it with PlayReady); local media is when
        /// its first 64 KB carry a PlayReady header (its UTF-16 WRMHEADER).
        /// </summary>
        private bool IsProtected()
        {
            if (this.source != null && !(this.source.IsAbsoluteUri && this.source.IsFile))
            {
                return this.source.IsAbsoluteUri;
            }

            Stream media = this.SourceStream ?? File.OpenRead(this.source.LocalPath);
            try
            {
                var head = new byte[1 << 16];
                long start = media.CanSeek ? media.Position : 0;
                int read = media.Read(head, 0, head.Length);
                if (media.CanSeek)
                {
                    media.Position = start;
                }

                return Encoding.Unicode.GetString(head, 0, read - (read % 2)).Contains("<WRMHEADER");
            }
            finally
            {
                if (media != this.SourceStream)
                {
                    media.Dispose();
                }
            }
        }

        private void Fail(string message)
        {
            this.SetState(MediaElementState.Closed);
            this.SetPlayerState(PlayerState.Failed);
            if (this.MediaFailed != null)
            {
                this.MediaFailed(this, new ExceptionRoutedEventArgs(new Exception(message)) { OriginalSource = this });
            }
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
