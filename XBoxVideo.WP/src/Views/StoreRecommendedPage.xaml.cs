using BrataLio.BaseUI;

namespace XBoxVideo.WP.Views
{
    /// <summary>
    /// The store's recommended videos (popular ones when signed out), under their heading.
    /// </summary>
    public partial class StoreRecommendedPage : BaseUserControl
    {
        public StoreRecommendedPage()
        {
            InitializeComponent();
        }
    }
}
