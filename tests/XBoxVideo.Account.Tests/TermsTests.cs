namespace XBoxVideo.Account.Tests
{
    using System;
    using System.Net.Http;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using ServiceStandIn;
    using XBoxVideo.ViewModel;
    using Xunit;
    using static XBoxVideo.Tests.VideoApp;

    /// <summary>
    /// An account that has not accepted the terms of use is refused its service tokens; the terms
    /// page (its view model from AcceptTOSRequest, its token exchange through the sign-in helper)
    /// accepts them, and the next sign-in goes through.
    /// </summary>
    [Collection("app")]
    public class TermsTests
    {
        [Fact]
        public void AcceptTerms_ThenTheNewAccountSignsIn()
        {
            SignOut();
            StandInServer.SetKeyboardLogin("newcomer@example.com", "stand-in-pass-2");
            try
            {
                Main.LoginCommand.Execute(null);
                Wait(() => !Main.IsSigningIn);
                Assert.False(Main.IsAuthenticated);

                var terms = (AcceptTOSViewModel)new AcceptTOSRequest(ServiceRequestIds.AcceptTOSRequest, AccountTicket()).Result;
                string flowId = Guid.NewGuid().ToString();

                // What the terms page's browser does: post the flow, answer its authRequest with a
                // token for the party it names, and read its last message.
                string first = Post("https://start.ui.xboxlive.com/AcceptTou?client=Phone", "Offer=&FlowId=" + flowId + "&Culture=en-US&Aumid=Xbox_Video_Phone_V1_App&client=Phone", "application/x-www-form-urlencoded");
                string relyingParty = Regex.Match(first, "\"relyingParty\":\"([^\"]+)\"").Groups[1].Value;
                var token = new TaskCompletionSource<XASTokenResponse>();
                Main.AuthenticationHelper.GetXToken(terms.Token, relyingParty, "live.xbox.com", "RETAIL", (ok, response, error) => token.SetResult(response));
                var xsts = token.Task.Result;
                string done = Post("https://start.ui.xboxlive.com/message", "{\"message\":\"authResponse\",\"relyingParty\":\"" + relyingParty + "\",\"auth\":\"XBL3.0 x=" + xsts.DisplayClaims.Xui[0].Uhs + ";" + xsts.Token + "\",\"flowId\":\"" + flowId + "\"}", "application/json");
                Assert.Contains("\"done\"", done);

                Main.AuthenticationHelper.IsTOSTried = true;
                SignIn();
                Assert.Equal("Fresh Newcomer", Main.AuthenticatedUser.UserName);
            }
            finally
            {
                SignOut();
                StandInServer.SetKeyboardLogin("viewer@example.com", "stand-in-pass-1");
            }
        }

        /// <summary>The account ticket the sign-in page hands out (what the terms page is opened with).</summary>
        private static string AccountTicket()
        {
            using (var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }))
            {
                var answer = client.GetAsync(Environment.GetEnvironmentVariable("SERVICE_ROOT") + "/login.live.com/oauth20_authorize.srf?client_id=YOUR_MSA_CLIENT_ID&scope=service::live.xbox.com::MBI_SSL&response_type=token&redirect_uri=https://login.live.com/oauth20_desktop.srf").Result;
                return Regex.Match(answer.Headers.Location.OriginalString, "access_token=([^&]+)").Groups[1].Value;
            }
        }
    }
}
