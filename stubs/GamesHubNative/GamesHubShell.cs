// Stand-in for the parts of the native GamesHubNative.WindowsPhoneInterop component that
// GamesHub.Shell calls: start-up of the store link (ZMkt) and of the game services (Game
// Foundation) and sign-in with them, the account set-up screens, the title-to-app lookup and the
// device region. Start-up keeps its steps and refuses them out of order. The account state is the
// setting GAMESHUB_SIGNIN_STATE (see WindowsPhoneInterop.cs); besides its states this stand-in
// knows two codes of its own: 0x80153F40 (the Microsoft account has no Xbox account yet; set-up
// reason 1 creates it) and 0x80153F41 (new terms of use must be accepted; set-up reason 3 or
// AcceptTOUAsync accepts them). A finished set-up changes the setting to SignedIn for this process.
// The set-up screens switch away from the app and back: its page is left and re-entered, and
// PhoneApplicationService raises Deactivated and Activated (the instance kept).
// A title's app is the installed package whose "TitleId" is that title (data/installed-packages.json
// of the WindowsPhone stand-in, or the file GAMESHUB_INSTALLED_PACKAGES names), else, installed or
// not, the game of that title the service knows (data/service-games.json: the stand-in server's
// data/gamers.json, whose games carry their app ids). The region is
// GAMESHUB_DEVICE_REGION, else the current culture's name, else en-US.
namespace GamesHubNative
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Text.Json;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using Microsoft.Phone.Shell;
    using Windows.Foundation;

    public static partial class WindowsPhoneInterop
    {
        /// <summary>
        /// Account state of this stand-in: the Microsoft account has no Xbox account yet.
        /// </summary>
        public const int NoXboxAccountStatus = unchecked((int)0x80153F40);

        /// <summary>
        /// Account state of this stand-in: new terms of use must be accepted.
        /// </summary>
        public const int TermsOfUseNeededStatus = unchecked((int)0x80153F41);

        private const string PackagesVariable = "GAMESHUB_INSTALLED_PACKAGES";
        private const string RegionVariable = "GAMESHUB_DEVICE_REGION";
        private const int SetupForNoXuid = 1;
        private const int SetupForTermsOfUse = 3;
        private const int NoSuchUser = unchecked((int)0x80070525);

        private static readonly object StartupGate = new object();

        private static bool zmktInitialized;

        private static uint gameFoundationTitleId;

        /// <summary>
        /// Gets the title the game services were started for (0 before InitializeGameFoundation).
        /// </summary>
        public static uint GameFoundationTitleId
        {
            get
            {
                lock (StartupGate)
                {
                    return gameFoundationTitleId;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the last sign-in with the game services succeeded.
        /// </summary>
        public static bool IsSignedInWithGameFoundation { get; private set; }

        public static void InitializeZMkt()
        {
            lock (StartupGate)
            {
                zmktInitialized = true;
            }
        }

        public static void InitializeGameFoundation(uint titleId)
        {
            if (titleId == 0)
            {
                throw new ArgumentOutOfRangeException("titleId", "The game services need the app's title id.");
            }

            lock (StartupGate)
            {
                if (!zmktInitialized)
                {
                    throw new InvalidOperationException("The store link (ZMkt) is not initialized.");
                }

                gameFoundationTitleId = titleId;
            }
        }

        public static IAsyncAction SignInWithGameFoundation()
        {
            return Task.Run(() =>
            {
                if (GameFoundationTitleId == 0)
                {
                    throw new InvalidOperationException("The game services are not initialized.");
                }

                int status = GetAuthenticationStatus();
                IsSignedInWithGameFoundation = status == 0;
                if (status != 0)
                {
                    throw new InvalidOperationException("Sign-in with the game services failed.") { HResult = status };
                }
            }).AsAsyncAction();
        }

        /// <summary>
        /// Shows the phone's account set-up screens (later, on the UI thread, away from the app):
        /// reason 1 creates the Xbox account of a Microsoft account that has none, reason 3 accepts
        /// new terms of use. A set-up for another state than the account is in changes nothing.
        /// </summary>
        public static void LaunchXboxAccountSetup(int reason)
        {
            if (reason != SetupForNoXuid && reason != SetupForTermsOfUse)
            {
                throw new ArgumentOutOfRangeException("reason", reason, "Only set-up reasons 1 (no Xbox account) and 3 (terms of use) are shown.");
            }

            int status = GetAuthenticationStatus();
            if (status == NoSuchUser)
            {
                throw new InvalidOperationException("No Microsoft account is signed in on the phone.") { HResult = status };
            }

            // The screens are the phone's own: as on the phone, the app's page is left and the app
            // deactivated while they show, then the app is activated and its page entered again.
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                Frame frame = Application.Current != null ? Application.Current.RootVisual as Frame : null;
                if (frame != null)
                {
                    frame.SwitchAway();
                }

                PhoneApplicationService.Current.RaiseDeactivated(DeactivationReason.UserAction);
                if ((reason == SetupForNoXuid && status == NoXboxAccountStatus)
                    || (reason == SetupForTermsOfUse && status == TermsOfUseNeededStatus))
                {
                    SetSignedIn();
                }

                PhoneApplicationService.Current.RaiseActivated(true);
                if (frame != null)
                {
                    frame.SwitchBack();
                }
            });
        }

        public static Task<Guid?> GetGameAppIdFromTitleIdAsync(uint titleId)
        {
            return Task.Run<Guid?>(() =>
            {
                string path = Environment.GetEnvironmentVariable(PackagesVariable);
                if (string.IsNullOrWhiteSpace(path))
                {
                    path = Path.Combine(AppContext.BaseDirectory, "data", "installed-packages.json");
                }

                using (JsonDocument document = JsonDocument.Parse(File.ReadAllText(path)))
                {
                    foreach (JsonElement package in document.RootElement.GetProperty("Packages").EnumerateArray())
                    {
                        JsonElement title;
                        if (package.TryGetProperty("TitleId", out title) && title.GetUInt32() == titleId)
                        {
                            return package.GetProperty("ProductId").GetGuid();
                        }
                    }
                }

                using (JsonDocument service = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "service-games.json"))))
                {
                    foreach (JsonElement game in service.RootElement.GetProperty("Games").EnumerateArray())
                    {
                        if (game.GetProperty("Id").GetUInt32() == titleId)
                        {
                            return game.GetProperty("AppId").GetGuid();
                        }
                    }
                }

                return null;
            });
        }

        public static string GetDeviceRegion()
        {
            string region = Environment.GetEnvironmentVariable(RegionVariable);
            if (!string.IsNullOrWhiteSpace(region))
            {
                return region.Trim();
            }

            string culture = CultureInfo.CurrentCulture.Name;
            return culture.IndexOf('-') > 0 ? culture : "en-US";
        }

        /// <summary>
        /// A finished set-up leaves the phone's user signed in for the rest of this process.
        /// </summary>
        private static void SetSignedIn()
        {
            Environment.SetEnvironmentVariable(SignInStateVariable, "SignedIn");
        }
    }
}
