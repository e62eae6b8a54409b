/*
 * Sets up the recipient picker page, filling its prompt and the pending and requested section
 * titles from localized resources and asking for its view model to be saved.
 */
using Microsoft.Phone.Controls;
namespace GamesHub.View
{
    public partial class RecipientListPage : PageBase
    {
        public RecipientListPage()
            : base(false, false)
        {
            this.InitializeComponent();
            this.ChooseFriendMessage.Text = Resource.Resource.RecipientListPage_ChooseFriendMessage;
            this.PendingSectionTitle.Text = Resource.Resource.RecipientListPage_Pending;
            this.RequestedSectionTitle.Text = Resource.Resource.RecipientListPage_Requested;
            this.NeedToSaveViewModel = true;
        }
    }
}
