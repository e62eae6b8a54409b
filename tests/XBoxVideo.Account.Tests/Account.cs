namespace XBoxVideo.Tests
{
    using System;
    using System.Net.Http;
    using System.Text;
    using XBoxVideo.ViewModel;

    /// <summary>
    /// Sign-in and sign-out go through the app's sign-in helper with the configured account
    /// (data/accounts.json KeyboardLogin).
    /// </summary>
    public sealed partial class VideoApp
    {
        /// <summary>Signs in (when signed out) and waits for the purchase history the sign-in loads.</summary>
        public static void SignIn()
        {
            if (!Main.IsAuthenticated)
            {
                Main.LoginCommand.Execute(null);
                Wait(() => Main.IsAuthenticated && !Main.IsSigningIn && PurchaseHistoryHelper.IsDownloadCompleted);
            }
        }

        public static void SignOut()
        {
            if (Main.IsAuthenticated)
            {
                Main.LoginCommand.Execute(null);
                Wait(() => !Main.IsAuthenticated);
            }
        }

        /// <summary>
        /// Posts to a web page or its message endpoint as the phone's browser would (through
        /// SERVICE_ROOT) and returns the answer's text.
        /// </summary>
        public static string Post(string url, string body, string type)
        {
            using (var client = new HttpClient())
            {
                var uri = new Uri(url);
                return client.PostAsync(Environment.GetEnvironmentVariable("SERVICE_ROOT") + "/" + uri.Host + uri.PathAndQuery, new StringContent(body, Encoding.UTF8, type)).Result.Content.ReadAsStringAsync().Result;
            }
        }
    }
}
