/*
 * Drives AccountStatusManager.CheckAndHandleAccountError through sign-in states set on the Phone
 * host. On the main page, a usable account returns true and each failing state returns false and
 * shows its message box. Off the main page, a failing state calls the navigation action and sets
 * AccountErrorCausedNavigationToMainPage.
 */
namespace GamesHub.Shell.Tests
{
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;
    using GamesHub.Model;
    using GamesHub.Resource;
    using Microsoft.Xna.Framework.GamerServices;
    using Xunit;

    public class AccountStatusManagerTests
    {
        [Fact]
        public async Task OnTheMainPageEachAccountStateIsPassedOrExplained()
        {
            await Phone.Install();
            var accounts = new AccountStatusManager();
            Guide.Answer = 1;
            System.Action none = () => { };

            // The default state after Phone.Install passes the check.
            Assert.True(await Phone.OnUI(() => Task.FromResult(accounts.CheckAndHandleAccountError(true, null, none, none))));

            // Each failing state is paired with its expected text. 0x80004005 gets the
            // account-error text formatted with the code as a signed int, -2147467259.
            var explained = new[]
            {
                new { State = "SignedOut", Text = Resource.ErrorMessage_NotSignedIn },
                new { State = "0x80153F3A", Text = Resource.ErrorMessage_SuspendedAccount },
                new { State = "0x80670000", Text = Resource.Error_Refresh_Generic },
                new { State = "0x80004005", Text = string.Format(CultureInfo.CurrentUICulture, Resource.Error_AccountErrorWithCode, unchecked((int)0x80004005)) },
            };
            foreach (var account in explained)
            {
                Phone.SetSignInState(account.State);
                Assert.False(await Phone.OnUI(() => Task.FromResult(accounts.CheckAndHandleAccountError(true, null, none, none))));
                // Waits for the box with exactly this text before the next state is set.
                await Phone.ShownBox(account.Text);
            }

            // Boxes counted so far, so the Offline check can show that none is added.
            int shown = Guide.Shown.Count;
            Phone.SetSignInState("Offline");
            Assert.False(await Phone.OnUI(() => Task.FromResult(accounts.CheckAndHandleAccountError(true, null, none, none))));
            // Gives a box shown asynchronously time to appear before the counts are compared.
            await Task.Delay(200);
            Assert.Equal(shown, Guide.Shown.Count);
            // On the main page no navigation happens, so the flag stays false.
            Assert.False(accounts.AccountErrorCausedNavigationToMainPage);
        }

        [Fact]
        public async Task OffTheMainPageAnAccountErrorLeavesThePage()
        {
            await Phone.Install("SignedOut");
            var accounts = new AccountStatusManager();
            bool navigated = false;

            // Called with false as the first argument and a navigation action; a failing account
            // makes it call that action.
            Assert.False(await Phone.OnUI(() => Task.FromResult(accounts.CheckAndHandleAccountError(false, () => navigated = true))));

            Assert.True(navigated);
            Assert.True(accounts.AccountErrorCausedNavigationToMainPage);
        }
    }
}
