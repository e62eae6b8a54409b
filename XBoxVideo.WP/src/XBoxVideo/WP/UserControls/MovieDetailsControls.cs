using System.Windows.Controls;
using BrataLio.BaseUI;

namespace XBoxVideo.WP.UserControls
{
    /// <summary>
    /// The critics' reviews of a movie (its CriticReviews, each with its score) with its rating
    /// meter.
    /// </summary>
    public partial class MovieReviewsControl : BaseUserControl
    {
        public MovieReviewsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the rating meter filling up; nothing is drawn here.
        /// </summary>
        public void AnimateTomatoMeter()
        {
        }
    }

    /// <summary>
    /// The cast of a movie: its directors and actors.
    /// </summary>
    public partial class MovieCastControl : BaseUserControl
    {
        public MovieCastControl()
        {
            InitializeComponent();
        }
    }
}
