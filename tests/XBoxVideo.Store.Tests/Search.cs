namespace XBoxVideo.Tests
{
    using System.Linq;
    using System.Windows.Controls;
    using BrataLio.ViewModel;
    using Microsoft.Phone.Controls;
    using Microsoft.Phone.Shell;
    using XBoxVideo.ViewModel;
    using XBoxVideo.Views;
    using XBoxVideo.WP.Views;

    /// <summary>
    /// The home page's search, as the user searches: the search box and button, and what the
    /// results page's pivots say.
    /// </summary>
    public sealed partial class VideoApp
    {
        /// <summary>Opens the home page's search box, types the term, taps the search button and returns the results page.</summary>
        public static BasePage Search(HomePage home, string term)
        {
            OnUI(() => ((ApplicationBarIconButton)home.ApplicationBar.Buttons[0]).PerformClick());
            OnUI(() => ((TextBox)home.FindName("SearchBox")).Text = term);
            return Open(() => ((Button)home.FindName("SearchSubmitButton")).PerformClick());
        }

        /// <summary>Waits until each pivot of the results page shows the text.</summary>
        public static void ShowsOnEachPivot(BasePage page, string text)
        {
            var pivot = OnUI(() => Find<Pivot>(page.View).Single());
            Wait(() => OnUI(() => pivot.Items.Cast<object>().All(item => Texts(item).Contains(text))));
        }

        /// <summary>Orders the free offer of each title the signed-in viewer does not own yet, as its details show it.</summary>
        public static void OrderFree(params ServiceRequestBase[] titles)
        {
            foreach (var details in titles)
            {
                Run(details);
                var free = (Video)details.Result;
                if (PurchaseHistoryHelper.GetPurchasedItem(free.Id).Id == null)
                {
                    Wait(() => free.FreePurchaseOfferId != null);
                    OrderFree(free.FreePurchaseOfferId, free.FreePurchaseSignedOffer);
                }
            }
        }
    }
}
