// Stand-in for the native GamesHubNative.WindowsPhoneInterop component (the phone's game services:
// sign-in state, partner tokens, top games of the store). Sign-in state and gamertag come from the
// environment: GAMESHUB_SIGNIN_STATE (SignedIn, the default; SignedOut; Offline; or an HRESULT such
// as 0x80153F3A) and GAMESHUB_GAMERTAG (default GamesHubPlayer). The token handed out for every
// audience is the gamertag itself, so requests carry "XBL1.0 x=<gamertag>".
namespace GamesHubNative
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text.Json;
    using System.Threading.Tasks;

    public static partial class WindowsPhoneInterop
    {
        private const string SignInStateVariable = "GAMESHUB_SIGNIN_STATE";
        private const string GamertagVariable = "GAMESHUB_GAMERTAG";
        private const string TopGamesVariable = "GAMESHUB_TOP_GAMES";
        private const string DefaultGamertag = "GamesHubPlayer";

        public static int GetAuthenticationStatus()
        {
            string state = Environment.GetEnvironmentVariable(SignInStateVariable);
            if (string.IsNullOrWhiteSpace(state) || state.Trim().Equals("SignedIn", StringComparison.OrdinalIgnoreCase))
            {
                return 0;
            }

            state = state.Trim();
            if (state.Equals("SignedOut", StringComparison.OrdinalIgnoreCase))
            {
                return unchecked((int)0x80070525);
            }

            if (state.Equals("Offline", StringComparison.OrdinalIgnoreCase))
            {
                return unchecked((int)0x80153F38);
            }

            string hex = state.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? state.Substring(2) : state;
            uint hresult;
            if (!uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out hresult))
            {
                throw new FormatException(SignInStateVariable + " is neither SignedIn, SignedOut, Offline nor an HRESULT: " + state);
            }

            return unchecked((int)hresult);
        }

        public static Task<string> GetPartnerTokenAsync(string audienceUri)
        {
            if (string.IsNullOrWhiteSpace(audienceUri))
            {
                throw new ArgumentNullException("audienceUri");
            }

            return Task.FromResult(GetSignedInGamertag());
        }

        public static string GetUserSecurityTicket()
        {
            return GetSignedInGamertag();
        }

        public static Task<IEnumerable<AppItemData>> GetTopXboxGamesAsync()
        {
            // The list is read again on every call from a local JSON file (GAMESHUB_TOP_GAMES,
            // else data/top-xbox-games.json beside the program), where the phone component asks
            // the store. A missing file, or an entry without ProductId or Name, makes the returned
            // task fault.
            return Task.Run<IEnumerable<AppItemData>>(() =>
            {
                string path = Environment.GetEnvironmentVariable(TopGamesVariable);
                if (string.IsNullOrWhiteSpace(path))
                {
                    path = Path.Combine(AppContext.BaseDirectory, "data", "top-xbox-games.json");
                }

                var games = new List<AppItemData>();
                using (JsonDocument document = JsonDocument.Parse(File.ReadAllText(path)))
                {
                    foreach (JsonElement game in document.RootElement.EnumerateArray())
                    {
                        games.Add(new AppItemData(
                            game.GetProperty("ProductId").GetGuid(),
                            game.GetProperty("Name").GetString())
                        {
                            ThumbnailUrl = game.TryGetProperty("ThumbnailUrl", out JsonElement thumbnail) ? thumbnail.GetString() : null
                        });
                    }
                }

                return games;
            });
        }

        /// <summary>
        /// The gamertag when a user is signed in; an empty string (no token) otherwise.
        /// </summary>
        private static string GetSignedInGamertag()
        {
            if (GetAuthenticationStatus() != 0)
            {
                return string.Empty;
            }

            string gamertag = Environment.GetEnvironmentVariable(GamertagVariable);
            return string.IsNullOrWhiteSpace(gamertag) ? DefaultGamertag : gamertag.Trim();
        }
    }
}
