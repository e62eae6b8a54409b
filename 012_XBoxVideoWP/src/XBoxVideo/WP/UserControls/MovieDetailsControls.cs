using System.Windows.Controls;
using BrataLio.BaseUI;

namespace XBoxVideo.WP.UserControls
{
    /// <summary>
    /// The critics' reviews of a movie (its Critics) with its rating meter.
    /// </summary>
    public class MovieReviewsControl : BaseUserControl
    {
        public MovieReviewsControl()
        {
            Content = new ScrollViewer { Name = "ReviewScrollViewer" };
        }

        /// <summary>
        /// Whether the rating meter has been shown filling up.
        /// </summary>
        public bool IsTomatoMeterAnimated { get; private set; }

        public void AnimateTomatoMeter()
        {
            IsTomatoMeterAnimated = true;
        }
    }

    /// <summary>
    /// The cast of a movie.
    /// </summary>
    public class MovieCastControl : BaseUserControl
    {
        public MovieCastControl()
        {
            Content = new ScrollViewer { Name = "CastScrollViewer" };
        }
    }
}
