/*
 * Sets up the terms of use page, loading its markup and then filling its text blocks and button
 * labels from resource strings. Pressing the hardware Back key keeps the user on the page and
 * calls the view model's static CancelTOU.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using GamesHub.ViewModel;


namespace GamesHub.View
{
    public partial class TOUPage : PageBase
    {
        /// <summary>
        /// Constructor for the Terms of Use Page
        /// </summary>
        public TOUPage()
            : base(true, false)
        {
            this.InitializeComponent();
            this.TOUText.Text = GamesHub.Resource.Resource.Account_TOUText1;
            this.TermsOfUseButton.Content = GamesHub.Resource.Resource.Account_TermsOfUse;
            this.PrivacyStatementButton.Content = GamesHub.Resource.Resource.Account_PrivacyStatement;
            this.AcceptText.Text = GamesHub.Resource.Resource.Account_TOUAcceptText;
            this.AcceptButton.Content = GamesHub.Resource.Resource.Account_TOUAcceptButton;
            this.CancelButton.Content = GamesHub.Resource.Resource.Account_TOUCancelButton;
        }

        protected override void OnBackKeyPress(CancelEventArgs e)
        {
            // A null argument skips the cancel and goes straight to the base handler.
            if(e != null)
            {
                // Cancelling stops Back from leaving the page; declining the terms is handled by
                // CancelTOU instead.
                e.Cancel = true;
                TOUPageViewModel.CancelTOU();
            }

            // The base handler runs after Cancel has been set, so it sees a cancelled press.
            base.OnBackKeyPress(e);
        }
    }
}
