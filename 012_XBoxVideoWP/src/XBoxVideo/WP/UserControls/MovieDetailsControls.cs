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
        /// Shows the rating meter filling up; nothing is drawn here.
        /// </summary>
        public void AnimateTomatoMeter()
        {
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
