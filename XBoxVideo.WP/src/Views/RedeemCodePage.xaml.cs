using System.ComponentModel;
using System.Windows;
using BrataLio.BaseUI;
using DaldaVan.ViewModel;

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
            Loaded += RedeemCodePage_Loaded;
        }

        private void RedeemCodePage_Loaded(object sender, RoutedEventArgs e)
        {
            var datacontext = (RedeemCodeViewModel)DataContext;
            datacontext.PropertyChanged -= Datacontext_PropertyChanged;
            datacontext.PropertyChanged += Datacontext_PropertyChanged;
            Datacontext_PropertyChanged(datacontext, null);
        }

        void Datacontext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The success part shows once a code is redeemed.
            RedeemSuccessPanel.Visibility = ((RedeemCodeViewModel)sender).ShowRedeemSuccessGrid ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
