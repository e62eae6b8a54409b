using BrataLio.BaseUI;

namespace XBoxVideo.WP.Views
{
    /// <summary>
    /// A set's videos, under its name.
    /// </summary>
    public partial class StoreSetPage : BaseUserControl
    {
        public StoreSetPage()
        {
            InitializeComponent();
        }
    }
}
