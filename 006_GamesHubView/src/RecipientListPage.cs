using Microsoft.Phone.Controls;
namespace GamesHub.View
{
    public partial class RecipientListPage : PageBase
    {
        public RecipientListPage()
            : base(false, false)
        {
            this.InitializeComponent();
            // The view model is kept, so the recipient list is restored when the user returns.
            this.NeedToSaveViewModel = true;
        }
    }
}
