using BrataLio.BaseUI;

namespace XBoxVideo.WP.Views
{
    /// <summary>
    /// A code typed in and redeemed; shows why it was refused, or the offer it gave.
    /// </summary>
    public partial class RedeemCodePage : BaseUserControl
    {
        public RedeemCodePage()
        {
            InitializeComponent();
        }
    }
}
