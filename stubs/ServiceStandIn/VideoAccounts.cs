// Stands in for the Xbox video account services: the Microsoft-account login (login.live.com
// authorize page and token refresh), user.auth and XSTS token issuing, the
// accounts profile, inventory, purchase-gw purchases, the start.ui web pages (terms, purchase),
// commerce redeem-code billing, ratings (signals-ratings), telemetry (data.xboxlive.com), and
// the asset-location and PlayReady licence services. Accounts are seeded from data/accounts.json.
// Billing answers unpaid: only a free offer is granted; asset location, licences and leases are
// always refused.
//
// Login protocol for a window-less broker:
//   GET  https://login.live.com/oauth20_authorize.srf?client_id=&scope=service::<site>::<policy>&response_type=token&redirect_uri=<desktop>
//        -> 302 to <redirect_uri>#access_token=..&refresh_token=..&expires_in=..&scope=..&token_type=bearer&user_id=..
//           (and Set-Cookie MSPAuth) when the MSPAuth session cookie or a refresh_token parameter is valid.
//           Otherwise the page asks for credentials: a browser with no user at it (the stand-in broker) gets the
//           answer to the credentials the configured user types (KeyboardLogin in data/accounts.json, set by
//           StandInServer.SetKeyboardLogin); wrong ones redirect to <redirect_uri>#error=access_denied&error_description=...
//   POST https://login.live.com/oauth20_token.srf  form client_id=&scope=&grant_type=refresh_token&refresh_token=
// Web pages (terms, purchase): POST https://start.ui.xboxlive.com/AcceptTou or /Purchase?purchaseAction= with form
// Offer=&FlowId= answers a page whose first postMessage is in <script type="application/json" id="postMessage">;
// the app's answer ({"message":"authResponse","auth":"XBL3.0 x=uhs;token","flowId":..}) is POSTed as JSON to
// https://start.ui.xboxlive.com/message, which answers the page's next postMessage (done or error).
namespace ServiceStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;
    using System.Text.Json.Nodes;
    using System.Web;
    using System.Xml.Linq;

    internal sealed class VideoAccounts
    {
        private const string CommerceNamespace = "http://schemas.zune.net/commerce/2009/01";
        private const string XboxRelyingParty = "http://xboxlive.com";
        private const string LicensingRelyingParty = "http://licensing.xboxlive.com";
        private static readonly TimeSpan MsaLifetime = TimeSpan.FromHours(24);
        private static readonly TimeSpan XstsLifetime = TimeSpan.FromHours(1);

        private readonly VideoCatalogue catalogue;
        private readonly List<Account> accounts = new List<Account>();
        private readonly Dictionary<string, Token> tokens = new Dictionary<string, Token>(StringComparer.Ordinal);
        /// <summary>The open web-page flows by flow id: true for the terms page, false for a purchase page.</summary>
        private readonly Dictionary<string, bool> flows = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
        private readonly List<JsonObject> redeemCodes = new List<JsonObject>();
        private string keyboardLogin;
        private string keyboardPassword;

        public VideoAccounts(string json, VideoCatalogue catalogue)
        {
            this.catalogue = catalogue;
            this.Telemetry = new List<string>();
            var data = JsonNode.Parse(json).AsObject();
            foreach (JsonObject source in data["Accounts"].AsArray())
            {
                var account = new Account
                {
                    Email = (string)source["Email"],
                    Password = (string)source["Password"],
                    Gamertag = (string)source["Gamertag"],
                    Xuid = (string)source["Xuid"],
                    Locale = (string)source["Locale"],
                    FirstName = (string)source["FirstName"],
                    LastName = (string)source["LastName"],
                    TermsAccepted = (bool)source["TermsAccepted"],
                };
                account.Uhs = VideoCatalogue.StableGuid("uhs:" + account.Xuid).Replace("-", string.Empty).Substring(0, 20);
                foreach (JsonObject owned in source["Owned"].AsArray())
                {
                    var entry = catalogue.Find((string)owned["Item"]);
                    var offer = entry.Offers.First(o => o.Right == (string)owned["Right"] && o.Format == (string)owned["Format"] && o.Delivery == (string)owned["Delivery"]);
                    var obtained = DateTime.Parse((string)owned["Obtained"], CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
                    account.Grant(offer, obtained, owned["Days"] == null ? (int?)null : (int)owned["Days"]);
                }

                foreach (JsonObject rating in source["Ratings"].AsArray())
                {
                    account.Rate((string)rating["MediaId"], (string)rating["MediaType"], (string)rating["Rating"].ToString() + "OUTOF5");
                }

                this.accounts.Add(account);
            }

            if (data["KeyboardLogin"] != null)
            {
                this.SetKeyboardLogin((string)data["KeyboardLogin"]["login"], (string)data["KeyboardLogin"]["passwd"]);
            }

            foreach (JsonObject code in data["RedeemCodes"].AsArray())
            {
                this.redeemCodes.Add(code);
            }
        }

        /// <summary>Telemetry and feedback events received, one Part A/B line each.</summary>
        public List<string> Telemetry { get; private set; }

        /// <summary>The credentials the user at the sign-in page types.</summary>
        public void SetKeyboardLogin(string login, string password)
        {
            this.keyboardLogin = login;
            this.keyboardPassword = password;
        }

        public ICollection<string> OwnedOffers(Call call)
        {
            var account = this.Caller(call, null);
            return account == null ? null : account.Inventory.Select(i => i.Offer.OfferId).ToList();
        }

        // ---------------------------------------------------------------- login.live.com

        public Reply Login(Call call)
        {
            var path = call.Path.ToLowerInvariant();
            if (path == "/oauth20_authorize.srf")
            {
                return this.Authorize(call);
            }

            if (path == "/oauth20_token.srf" && call.Method == "POST")
            {
                return this.Refresh(call);
            }

            return null;
        }

        private Reply Authorize(Call call)
        {
            var redirect = call.Arg("redirect_uri");
            var scope = call.Arg("scope");
            if (string.IsNullOrEmpty(call.Arg("client_id")) || string.IsNullOrEmpty(redirect) || scope == null || !scope.StartsWith("service::", StringComparison.Ordinal))
            {
                return Reply.Text(400, "text/html", "<html><body>invalid_request: client_id, redirect_uri and a service:: scope are required</body></html>");
            }

            var signedIn = this.Valid(Cookie(call, "MSPAuth"), "session") ?? this.Valid(call.Arg("refresh_token"), "refresh");
            var account = signedIn != null
                ? signedIn.Account
                : this.accounts.FirstOrDefault(a => string.Equals(a.Email, this.keyboardLogin, StringComparison.OrdinalIgnoreCase) && a.Password == this.keyboardPassword);
            if (account == null)
            {
                return Redirect(redirect + "#error=access_denied&error_description=" + Uri.EscapeDataString("The account or password is incorrect."));
            }

            var service = scope.Split(new[] { "::" }, StringSplitOptions.None)[1];
            var access = this.Issue("msa", account, service, MsaLifetime);
            var refreshToken = this.Issue("refresh", account, service, TimeSpan.FromDays(14));
            var reply = Redirect(string.Format(
                CultureInfo.InvariantCulture,
                "{0}#access_token={1}&token_type=bearer&expires_in={2}&scope={3}&refresh_token={4}&user_id={5}",
                redirect,
                access.Value,
                (int)MsaLifetime.TotalSeconds,
                scope,
                refreshToken.Value,
                account.Cid));
            reply.Headers["Set-Cookie"] = "MSPAuth=" + this.Issue("session", account, service, TimeSpan.FromDays(1)).Value + "; path=/; HttpOnly";
            return reply;
        }

        private Reply Refresh(Call call)
        {
            var form = HttpUtility.ParseQueryString(call.Body ?? string.Empty);
            var scope = form["scope"] ?? string.Empty;
            var refresh = form["grant_type"] == "refresh_token" ? this.Valid(form["refresh_token"], "refresh") : null;
            if (refresh == null || !scope.StartsWith("service::", StringComparison.Ordinal))
            {
                var error = Reply.Json(new JsonObject { ["error"] = "invalid_grant", ["error_description"] = "The refresh token is not valid." }.ToJsonString(), 400);
                error.Headers["X-WLID-Error"] = "0x80048821";
                return error;
            }

            var service = scope.Split(new[] { "::" }, StringSplitOptions.None)[1];
            var access = this.Issue("msa", refresh.Account, service, MsaLifetime);
            var answer = new JsonObject
            {
                ["token_type"] = "bearer",
                ["expires_in"] = (int)MsaLifetime.TotalSeconds,
                ["scope"] = scope,
                ["access_token"] = access.Value,
                ["refresh_token"] = refresh.Value,
                ["user_id"] = refresh.Account.Cid,
            };
            return Reply.Json(answer.ToJsonString());
        }

        // ---------------------------------------------------------------- user.auth and XSTS

        /// <summary>user.auth.xboxlive.com/user/authenticate: an RPS ticket (t=...) for a user token.</summary>
        public Reply UserAuthenticate(Call call)
        {
            if (!call.Path.Equals("/user/authenticate", StringComparison.OrdinalIgnoreCase) || call.Method != "POST")
            {
                return null;
            }

            var body = ParseJson(call.Body);
            var ticket = (Find(body, "RpsTicket") ?? string.Empty).Trim();
            if (ticket.StartsWith("t=", StringComparison.Ordinal))
            {
                ticket = ticket.Substring(2);
            }

            var msa = this.Valid(ticket, "msa");
            var site = Find(body, "SiteName");
            if (msa == null || (site != null && !string.Equals(site, msa.Scope, StringComparison.OrdinalIgnoreCase)))
            {
                return XboxError(401, 2148916233, "The RPS ticket is not valid for this site.");
            }

            var token = this.Issue("user", msa.Account, Find(body, "RelyingParty") ?? "http://auth.xboxlive.com", TimeSpan.FromHours(16));
            return Reply.Json(TokenJson(token, false).ToJsonString());
        }

        /// <summary>xsts.auth.xboxlive.com/xsts/authorize: user tokens for an XSTS token of a relying party.</summary>
        public Reply XstsAuthorize(Call call)
        {
            if (!call.Path.Equals("/xsts/authorize", StringComparison.OrdinalIgnoreCase) || call.Method != "POST")
            {
                return null;
            }

            var body = ParseJson(call.Body);
            var relyingParty = Find(body, "RelyingParty");
            var userTokens = FindNode(body, "UserTokens") as JsonArray;
            var user = userTokens == null ? null : userTokens.Select(t => this.Valid((string)t, "user")).FirstOrDefault(t => t != null);
            if (string.IsNullOrEmpty(relyingParty) || user == null)
            {
                return XboxError(401, 2148916233, "A valid user token and relying party are required.");
            }

            if (!user.Account.TermsAccepted && (relyingParty == XboxRelyingParty || relyingParty == LicensingRelyingParty))
            {
                return XboxError(401, 2148916234, "The user must accept the terms of use first.");
            }

            var token = this.Issue("xsts", user.Account, relyingParty, XstsLifetime);
            return Reply.Json(TokenJson(token, true).ToJsonString());
        }

        private static JsonObject TokenJson(Token token, bool withGamer)
        {
            var claims = new JsonObject { ["uhs"] = token.Account.Uhs };
            if (withGamer)
            {
                claims["gtg"] = token.Account.Gamertag;
                claims["xid"] = token.Account.Xuid;
            }

            return new JsonObject
            {
                ["IssueInstant"] = token.Issued.ToString("o", CultureInfo.InvariantCulture),
                ["NotAfter"] = token.NotAfter.ToString("o", CultureInfo.InvariantCulture),
                ["Token"] = token.Value,
                ["DisplayClaims"] = new JsonObject { ["xui"] = new JsonArray(claims) },
            };
        }

        // ---------------------------------------------------------------- accounts, inventory, purchases

        /// <summary>accounts.xboxlive.com/users/current/profile</summary>
        public Reply Profile(Call call)
        {
            if (!call.Path.Equals("/users/current/profile", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            Reply refusal;
            var account = this.Require(call, XboxRelyingParty, out refusal);
            if (account == null)
            {
                return refusal;
            }

            // Every account gets ageGroup Adult here whatever its data holds, so a client cannot
            // be tested against a child or teen profile through this stub. The real profile
            // service reports the age group of the signed-in account.
            var answer = new JsonObject
            {
                ["gamerTag"] = account.Gamertag,
                ["xuid"] = account.Xuid,
                ["email"] = account.Email,
                ["firstName"] = account.FirstName,
                ["lastName"] = account.LastName,
                ["locale"] = account.Locale,
                ["legalCountry"] = account.Locale.Split('-').Last(),
                ["ageGroup"] = "Adult",
            };
            return Reply.Json(answer.ToJsonString());
        }

        /// <summary>inventory.xboxlive.com/users/me/inventory?itemType=&amp;maxItems=&amp;continuationToken= or ?productIds=</summary>
        public Reply Inventory(Call call)
        {
            if (!call.Path.Equals("/users/me/inventory", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            Reply refusal;
            var account = this.Require(call, LicensingRelyingParty, out refusal);
            if (account == null)
            {
                return refusal;
            }

            IEnumerable<Owned> items = account.Inventory.OrderByDescending(i => i.Obtained);
            var itemType = call.Arg("itemType");
            if (!string.IsNullOrEmpty(itemType))
            {
                items = items.Where(i => string.Equals(i.Offer.Entry.Kind, itemType, StringComparison.OrdinalIgnoreCase));
            }

            var productIds = call.Arg("productIds");
            if (!string.IsNullOrEmpty(productIds))
            {
                var wanted = productIds.Split(new[] { ',', '.' }, StringSplitOptions.RemoveEmptyEntries);
                items = items.Where(i => wanted.Contains(i.Offer.OfferId, StringComparer.OrdinalIgnoreCase));
            }

            var all = items.ToList();
            var start = Math.Max(0, call.IntArg("continuationToken", 0));
            var max = call.IntArg("maxItems", 100);
            var page = all.Skip(start).Take(max).ToList();
            var paging = new JsonObject { ["totalItems"] = all.Count };
            if (start + page.Count < all.Count)
            {
                paging["continuationToken"] = (start + page.Count).ToString(CultureInfo.InvariantCulture);
            }

            var answer = new JsonObject
            {
                ["items"] = new JsonArray(page.Select(i => (JsonNode)new JsonObject
                {
                    ["itemType"] = i.Offer.Entry.Kind,
                    ["productId"] = i.Offer.OfferId,
                    ["offerInstanceId"] = i.Offer.OfferInstanceId,
                    ["beginDate"] = i.Obtained.ToString("o", CultureInfo.InvariantCulture),
                    ["endDate"] = i.End.ToString("o", CultureInfo.InvariantCulture),
                    ["obtained"] = i.Obtained.ToString("o", CultureInfo.InvariantCulture),
                    ["state"] = i.End < DateTime.UtcNow ? "Expired" : "Enabled",
                    ["deviceName"] = "Windows Phone",
                }).ToArray()),
                ["pagingInfo"] = paging,
            };
            return Reply.Json(answer.ToJsonString());
        }

        /// <summary>purchase-gw.xboxlive.com/purchases: a signed offer bought with no payment instrument (only a free one goes through).</summary>
        public Reply Purchase(Call call)
        {
            if (!call.Path.Equals("/purchases", StringComparison.OrdinalIgnoreCase) || call.Method != "POST")
            {
                return null;
            }

            Reply refusal;
            var account = this.Require(call, XboxRelyingParty, out refusal);
            if (account == null)
            {
                return refusal;
            }

            var body = ParseJson(call.Body);
            var offer = this.SignedOffer(Find(body, "signedOffer"));
            if (offer == null || string.IsNullOrEmpty(Find(body, "orderId")))
            {
                return CodeError(400, "InvalidRequest", "A known signed offer and an order id are required.");
            }

            if (offer.Price > 0)
            {
                return CodeError(400, "PaymentInstrumentRequired", "This offer is not free.");
            }

            if (account.Inventory.Any(i => i.Offer == offer && i.End > DateTime.UtcNow))
            {
                return CodeError(409, "AlreadyOwned", "The offer is already owned.");
            }

            account.Grant(offer, DateTime.UtcNow, offer.Right == "Rent" ? 14 : (int?)null);
            var answer = new JsonObject
            {
                ["orderId"] = Find(body, "orderId"),
                ["purchaseState"] = "Completed",
                ["lineItems"] = new JsonArray(new JsonObject { ["productId"] = offer.OfferId, ["offerInstanceId"] = offer.OfferInstanceId }),
            };
            return Reply.Json(answer.ToJsonString());
        }

        /// <summary>start.ui.xboxlive.com: the terms and purchase pages and their postMessage answers.</summary>
        public Reply WebPages(Call call)
        {
            var path = call.Path.ToLowerInvariant();
            if (call.Method == "POST" && (path == "/accepttou" || path == "/purchase"))
            {
                var form = HttpUtility.ParseQueryString(call.Body ?? string.Empty);
                var flowId = form["FlowId"];
                if (string.IsNullOrEmpty(flowId))
                {
                    return Reply.Text(400, "text/html", "<html><body>FlowId is required</body></html>");
                }

                var terms = path == "/accepttou";
                if (!terms && this.SignedOffer(form["Offer"]) == null && this.catalogue.FindOffer(form["Offer"] ?? string.Empty) == null)
                {
                    return Reply.Text(404, "text/html", "<html><body>Unknown offer</body></html>");
                }

                this.flows[flowId] = terms;
                var first = new JsonObject { ["message"] = "authRequest", ["relyingParty"] = terms ? "http://uxservices.xboxlive.com" : XboxRelyingParty, ["flowId"] = flowId };
                var page = "<html><head><title>" + (terms ? "Terms of use" : "Purchase") + "</title><script type=\"application/json\" id=\"postMessage\">"
                    + first.ToJsonString() + "</script></head><body></body></html>";
                return Reply.Text(200, "text/html", page);
            }

            if (call.Method == "POST" && path == "/message")
            {
                var message = ParseJson(call.Body);
                var flowId = message == null ? null : (string)message["flowId"];
                bool terms;
                if (message == null || (string)message["message"] != "authResponse" || !this.flows.TryGetValue(flowId ?? string.Empty, out terms))
                {
                    return Reply.Json(new JsonObject { ["message"] = "error", ["status"] = "UnknownFlow" }.ToJsonString());
                }

                var token = this.FromHeader((string)message["auth"]);
                var answer = new JsonObject { ["flowId"] = flowId };
                if (token == null || token.Kind != "xsts" || token.Scope != (string)message["relyingParty"])
                {
                    answer["message"] = "error";
                    answer["status"] = "Unauthorized";
                }
                else if (terms)
                {
                    token.Account.TermsAccepted = true;
                    answer["message"] = "done";
                }
                else
                {
                    // Billing answers unpaid: a purchase page never takes a payment.
                    answer["message"] = "error";
                    answer["status"] = "PaymentRequired";
                }

                this.flows.Remove(flowId);
                return Reply.Json(answer.ToJsonString());
            }

            return null;
        }

        /// <summary>commerce.zune.net/{culture}/billing/{verifytoken|purchase|purchasepointsbundle}: redeem codes.</summary>
        public Reply Billing(Call call)
        {
            var parts = call.Path.Trim('/').Split('/');
            if (parts.Length != 3 || parts[1] != "billing" || call.Method != "POST")
            {
                return null;
            }

            var request = ParseXml(call.Body);
            if (request == null)
            {
                return CommerceError(400, "C101A401", "The request is not valid XML.");
            }

            XNamespace ns = CommerceNamespace;
            if (parts[2] == "verifytoken")
            {
                var text = (request.Descendants().FirstOrDefault(e => e.Name.LocalName == "BillingToken") ?? new XElement("x")).Value.Trim();
                var code = this.redeemCodes.FirstOrDefault(c => string.Equals((string)c["Code"], text, StringComparison.OrdinalIgnoreCase));
                if (code == null)
                {
                    return CommerceError(400, "C101A053", "The code is not valid.");
                }

                if ((bool)code["Used"])
                {
                    return CommerceError(400, "C101A215", "The code has already been used.");
                }

                var answer = new XElement(ns + "VerifyTokenResponse", new XElement(ns + "TokenType", (string)code["TokenType"]));
                if ((string)code["TokenType"] == "Media")
                {
                    var movie = this.catalogue.Find((string)code["Item"]);
                    var offer = movie.Offers.First(o => o.Right == "PurchaseToOwn");
                    answer.Add(
                        new XElement(ns + "MediaType", "Movie"),
                        new XElement(ns + "MediaId", movie.ZuneId),
                        new XElement(ns + "MediaOfferId", offer.OfferId),
                        new XElement(ns + "OfferName", movie.Name),
                        new XElement(ns + "BillingOfferId", offer.OfferInstanceId));
                }
                else
                {
                    answer.Add(new XElement(ns + "Points", (int)code["Points"]), new XElement(ns + "BillingOfferId", VideoCatalogue.StableGuid("points:" + (string)code["Code"])));
                }

                return Reply.Xml(new XDocument(answer).ToString(SaveOptions.DisableFormatting));
            }

            // Redeeming is a purchase paid with the code: billing answers unpaid.
            return CommerceError(402, "C101A40F", "The purchase was not paid.");
        }

        // ---------------------------------------------------------------- ratings, telemetry, delivery, licences

        /// <summary>signals-ratings.xboxlive.com/users/xuid({xuid})/ratings: POST a MediaRatingsPost, GET by MediaId or SyncToken.</summary>
        public Reply Ratings(Call call)
        {
            var path = call.Path;
            if (!path.StartsWith("/users/xuid(", StringComparison.OrdinalIgnoreCase) || !path.EndsWith(")/ratings", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            Reply refusal;
            var account = this.Require(call, XboxRelyingParty, out refusal);
            if (account == null)
            {
                return refusal;
            }

            var xuid = path.Substring("/users/xuid(".Length, path.Length - "/users/xuid(".Length - ")/ratings".Length);
            if (xuid != account.Xuid)
            {
                return CodeError(403, "Forbidden", "Ratings belong to another user.");
            }

            if (call.Method == "POST")
            {
                var post = ParseXml(call.Body);
                if (post == null)
                {
                    return CodeError(400, "BadRequest", "A MediaRatingsPost XML body is required.");
                }

                foreach (var rating in post.Descendants().Where(e => e.Name.LocalName == "UserRating"))
                {
                    var value = rating.Elements().FirstOrDefault(e => e.Name.LocalName == "Rating");
                    var mediaId = rating.Elements().FirstOrDefault(e => e.Name.LocalName == "MediaId");
                    int stars;
                    if (value == null || mediaId == null || !value.Value.EndsWith("OUTOF5", StringComparison.Ordinal)
                        || !int.TryParse(value.Value.Substring(0, value.Value.Length - 6), out stars) || stars < 0 || stars > 5)
                    {
                        return CodeError(400, "BadRequest", "Each UserRating needs a MediaId and an nOUTOF5 rating.");
                    }

                    var mediaType = rating.Elements().FirstOrDefault(e => e.Name.LocalName == "MediaType");
                    account.Rate(mediaId.Value, mediaType == null ? null : mediaType.Value, value.Value);
                }

                return Reply.Empty(200);
            }

            IEnumerable<Rating> ratings = account.Ratings.Values.OrderBy(r => r.Version);
            var mediaFilter = call.Arg("MediaId");
            if (!string.IsNullOrEmpty(mediaFilter))
            {
                ratings = ratings.Where(r => string.Equals(r.MediaId, mediaFilter, StringComparison.OrdinalIgnoreCase));
            }

            int since;
            if (int.TryParse(call.Arg("SyncToken"), out since))
            {
                ratings = ratings.Where(r => r.Version > since);
            }

            var list = ratings.Take(call.IntArg("MaxItems", 100)).ToList();
            var answer = new JsonObject
            {
                ["Ratings"] = new JsonArray(list.Select(r => (JsonNode)new JsonObject { ["MediaId"] = r.MediaId, ["MediaType"] = r.MediaType, ["Rating"] = r.Value }).ToArray()),
                ["SyncToken"] = account.RatingVersion.ToString(CultureInfo.InvariantCulture),
            };
            return Reply.Json(answer.ToJsonString());
        }

        /// <summary>data.xboxlive.com/event/...: telemetry in text/psv, one event a line, recorded.</summary>
        public Reply Events(Call call)
        {
            if (call.Method != "POST" || !call.Path.StartsWith("/event/", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            var lines = (call.Body ?? string.Empty).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            if (lines.Length == 0)
            {
                return Reply.Text(400, "text/plain", "no events");
            }

            this.Telemetry.AddRange(lines);
            return Reply.Empty(200);
        }

        /// <summary>musicdelivery-ssl.xboxlive.com: asset locations (downloads, streams, previews) are always refused.
        /// GET /content/{MediaInstanceID}, a catalogue's download address, serves that download's protected file (1 MB,
        /// slowly, starting with its PlayReady header); it plays only with a licence, which is never issued.</summary>
        public Reply Delivery(Call call)
        {
            if (call.Method == "GET" && call.Path.StartsWith("/content/", StringComparison.OrdinalIgnoreCase))
            {
                var mediaInstance = call.Path.Substring("/content/".Length);
                if (!this.catalogue.Entries.SelectMany(e => e.Offers).Any(o => o.Delivery == "Progressive" && string.Equals(o.MediaInstanceId, mediaInstance, StringComparison.OrdinalIgnoreCase)))
                {
                    return null;
                }

                // The body is generated from a SHA-256 of the lower-cased instance id, so the same
                // id always yields the same 1 MB of bytes, with only a header written over the
                // start. The real delivery service serves the actual protected media for that
                // instance instead.
                var seed = SHA256.HashData(Encoding.UTF8.GetBytes(mediaInstance.ToLowerInvariant()));
                var file = new byte[1 << 20];
                for (int i = 0; i < file.Length; i++)
                {
                    file[i] = (byte)(seed[i % seed.Length] ^ (i >> 5));
                }

                // The file is protected: it starts with its PlayReady header (UTF-16 WRMHEADER naming its key id).
                var header = Encoding.Unicode.GetBytes("<WRMHEADER xmlns=\"http://schemas.microsoft.com/DRM/2007/03/PlayReadyHeader\" version=\"4.0.0.0\"><DATA><KID>"
                    + Convert.ToBase64String(seed, 0, 16) + "</KID></DATA></WRMHEADER>");
                header.CopyTo(file, 0);

                return new Reply { Status = 200, ContentType = "video/x-ms-wmv", Body = file, ChunkDelayMs = 100 };
            }

            var account = this.Caller(call, XboxRelyingParty);
            if (account == null)
            {
                return CommerceError(401, "C00D2763", "Sign in to play this video.");
            }

            var request = ParseXml(call.Body);
            var instance = request == null ? null : request.Descendants().FirstOrDefault(e => e.Name.LocalName == "InstanceID");
            var owned = instance != null && account.Inventory.Any(i => i.End > DateTime.UtcNow && string.Equals(i.Offer.MediaInstanceId, instance.Value, StringComparison.OrdinalIgnoreCase));
            return owned
                ? CommerceError(403, "C00D277F", "The licence server refuses to deliver this video here.")
                : CommerceError(403, "C00D2781", "This video is not in your collection.");
        }

        /// <summary>licensing.xboxlive.com: PlayReady licences and leases, always refused.</summary>
        public Reply Licensing(Call call)
        {
            // The call is never read: path, method, body and Authorization header are all ignored,
            // so even a request with no token or an unknown path gets this 403. The real licensing
            // service answers according to the request and the caller's rights.
            return CodeError(403, "LicenseDenied", "No licence is issued for this content.");
        }

        // ---------------------------------------------------------------- helpers

        /// <summary>The account whose XBL3.0 token (x=uhs;token) the call carries, for the relying party (null: any).</summary>
        public Account Caller(Call call, string relyingParty)
        {
            var token = this.FromHeader(call.Header("Authorization"));
            return token != null && token.Kind == "xsts" && (relyingParty == null || token.Scope == relyingParty) ? token.Account : null;
        }

        private Account Require(Call call, string relyingParty, out Reply refusal)
        {
            var account = this.Caller(call, relyingParty);
            refusal = account == null ? XboxError(401, 2148916233, "A valid XBL3.0 token for " + relyingParty + " is required.") : null;
            return account;
        }

        private Token FromHeader(string header)
        {
            var claims = Call.XblClaims(header, "3.0");
            var parts = claims == null ? new string[0] : claims.Split(new[] { ';' }, 2);
            var token = parts.Length == 2 ? this.Valid(parts[1], "xsts") : null;
            return token != null && token.Account.Uhs == parts[0] ? token : null;
        }

        private VideoCatalogue.Offer SignedOffer(string signedOffer)
        {
            const string Prefix = "signed-offer:";
            return signedOffer != null && signedOffer.StartsWith(Prefix, StringComparison.Ordinal) ? this.catalogue.FindOffer(signedOffer.Substring(Prefix.Length)) : null;
        }

        private Token Issue(string kind, Account account, string scope, TimeSpan lifetime)
        {
            var token = new Token
            {
                Kind = kind,
                Account = account,
                Scope = scope,
                Issued = DateTime.UtcNow,
                NotAfter = DateTime.UtcNow.Add(lifetime),
                Value = kind + "." + Convert.ToBase64String(RandomNumberGenerator.GetBytes(24)).Replace('+', '-').Replace('/', '_'),
            };
            this.tokens[token.Value] = token;
            return token;
        }

        private Token Valid(string value, string kind)
        {
            Token token;
            return value != null && this.tokens.TryGetValue(value, out token) && token.Kind == kind && token.NotAfter > DateTime.UtcNow ? token : null;
        }

        private static string Cookie(Call call, string name)
        {
            var header = call.Header("Cookie") ?? string.Empty;
            return header.Split(';').Select(c => c.Trim()).Where(c => c.StartsWith(name + "=", StringComparison.Ordinal)).Select(c => c.Substring(name.Length + 1)).FirstOrDefault();
        }

        private static Reply Redirect(string location)
        {
            var reply = Reply.Empty(302);
            reply.Headers["Location"] = location;
            return reply;
        }

        private static Reply XboxError(int status, long xerr, string message)
        {
            var reply = Reply.Json(new JsonObject { ["Identity"] = "0", ["XErr"] = xerr, ["Message"] = message }.ToJsonString(), status);
            reply.Headers["WWW-Authenticate"] = "XSTS error=\"" + xerr.ToString(CultureInfo.InvariantCulture) + "\"";
            return reply;
        }

        private static Reply CommerceError(int status, string code, string description)
        {
            XNamespace ns = CommerceNamespace;
            var error = new XElement(ns + "Error", new XElement(ns + "ErrorCode", code), new XElement(ns + "Description", description));
            return Reply.Xml(new XDocument(error).ToString(SaveOptions.DisableFormatting), status);
        }

        private static Reply CodeError(int status, string code, string description)
        {
            return Reply.Json(new JsonObject { ["code"] = code, ["description"] = description }.ToJsonString(), status);
        }

        /// <summary>A request's XML body; null when it is not XML.</summary>
        private static XDocument ParseXml(string body)
        {
            try
            {
                return XDocument.Parse(body ?? string.Empty);
            }
            catch (System.Xml.XmlException)
            {
                return null;
            }
        }

        private static JsonObject ParseJson(string body)
        {
            try
            {
                return JsonNode.Parse(string.IsNullOrWhiteSpace(body) ? "{}" : body) as JsonObject;
            }
            catch (System.Text.Json.JsonException)
            {
                return null;
            }
        }

        /// <summary>The first property of that name (any case, any depth) in a JSON body.</summary>
        private static JsonNode FindNode(JsonNode node, string name)
        {
            var obj = node as JsonObject;
            if (obj != null)
            {
                foreach (var pair in obj)
                {
                    if (string.Equals(pair.Key, name, StringComparison.OrdinalIgnoreCase))
                    {
                        return pair.Value;
                    }
                }

                foreach (var pair in obj)
                {
                    var found = FindNode(pair.Value, name);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }

            var array = node as JsonArray;
            return array == null ? null : array.Select(n => FindNode(n, name)).FirstOrDefault(n => n != null);
        }

        private static string Find(JsonNode node, string name)
        {
            var found = FindNode(node, name) as JsonValue;
            return found == null ? null : found.ToString();
        }

        /// <summary>A Microsoft account with its Xbox identity, collection and ratings.</summary>
        internal sealed class Account
        {
            public Account()
            {
                this.Inventory = new List<Owned>();
                this.Ratings = new Dictionary<string, Rating>(StringComparer.OrdinalIgnoreCase);
            }

            public string Email { get; set; }

            public string Password { get; set; }

            public string Gamertag { get; set; }

            public string Xuid { get; set; }

            public string Uhs { get; set; }

            public string Locale { get; set; }

            public string FirstName { get; set; }

            public string LastName { get; set; }

            public bool TermsAccepted { get; set; }

            public string Cid
            {
                get { return VideoCatalogue.StableGuid("cid:" + this.Email).Replace("-", string.Empty).Substring(0, 16); }
            }

            public List<Owned> Inventory { get; private set; }

            public Dictionary<string, Rating> Ratings { get; private set; }

            public int RatingVersion { get; private set; }

            public void Grant(VideoCatalogue.Offer offer, DateTime obtained, int? days)
            {
                this.Inventory.Add(new Owned
                {
                    Offer = offer,
                    Obtained = obtained,
                    End = days.HasValue ? obtained.AddDays(days.Value) : new DateTime(9999, 12, 31, 0, 0, 0, DateTimeKind.Utc),
                });
            }

            public void Rate(string mediaId, string mediaType, string value)
            {
                this.RatingVersion++;
                this.Ratings[mediaId] = new Rating { MediaId = mediaId.ToUpperInvariant(), MediaType = mediaType, Value = value, Version = this.RatingVersion };
            }
        }

        internal sealed class Owned
        {
            public VideoCatalogue.Offer Offer { get; set; }

            public DateTime Obtained { get; set; }

            public DateTime End { get; set; }
        }

        internal sealed class Rating
        {
            public string MediaId { get; set; }

            public string MediaType { get; set; }

            public string Value { get; set; }

            public int Version { get; set; }
        }

        private sealed class Token
        {
            public string Kind { get; set; }

            public string Value { get; set; }

            public Account Account { get; set; }

            /// <summary>The service of an MSA ticket, the relying party of a user or XSTS token.</summary>
            public string Scope { get; set; }

            public DateTime Issued { get; set; }

            public DateTime NotAfter { get; set; }
        }
    }
}
