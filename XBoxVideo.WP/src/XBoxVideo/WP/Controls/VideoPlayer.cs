using System;
using Microsoft.PlayerFramework;

namespace XBoxVideo.WP.Controls
{
    /// <summary>
    /// The app's player: the framework's player with an info button (off for local videos) and an
    /// event once it is set up on the page.
    /// </summary>
    public class VideoPlayer : MediaPlayer
    {
        public event EventHandler OnPlayerInitialized;

        public bool IsInfoButtonEnable { get; set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (OnPlayerInitialized != null)
            {
                OnPlayerInitialized(this, EventArgs.Empty);
            }
        }
    }
}
