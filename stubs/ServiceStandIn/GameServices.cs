// Stands in for the GamesHub game services: uds-part (Friend.svc, Message.svc, GameData.svc,
// Profile.svc), notifications (Notifications.svc), pdlc (gamer context), avatarread(-part)
// (Manifest.svc) and windowsphone.xbox.com (Spotlight/HubFeed). Answers and request bodies are
// the GamesHub.Contracts classes written and read with DataContractSerializer. The caller is the
// gamertag in the token header the invoker sends (X-PartnerAuthorization or X-Authorization:
// "XBL1.0 x=<gamertag>"). Gamers, friends, games, achievements, messages and notifications are
// seeded from data/gamers.json and changed by POST, PUT and DELETE.
namespace ServiceStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Text;
    using System.Text.Json.Nodes;
    using System.Xml;
    using GamesHub.Contracts;
    using Toolkit.Common;

    internal sealed class GameServices
    {
        private const uint GamertagDoesNotExist = 2151475815u;
        private const uint FrontDoorError = 2151475811u;
        private const uint InvalidArgument = 2151475810u;

        /// <summary>
        /// All service state lives only in these in-memory lists for the life of this object. Every
        /// change made by POST, PUT and DELETE is gone once the object is, unlike the real
        /// services, which keep gamers, friends and messages on their servers.
        /// </summary>
        private readonly List<GameTitle> games = new List<GameTitle>();
        private readonly List<Gamer> gamers = new List<Gamer>();
        private readonly List<KeyValuePair<Gamer, Gamer>> friendships = new List<KeyValuePair<Gamer, Gamer>>();
        private readonly List<KeyValuePair<Gamer, Gamer>> requests = new List<KeyValuePair<Gamer, Gamer>>();
        private readonly List<Message> messages = new List<Message>();
        private readonly List<Notification> notifications = new List<Notification>();
        private readonly List<JsonObject> spotlight = new List<JsonObject>();
        private uint nextMessageId = 1000;
        private int nextNotificationId = 1;

        public GameServices(string json)
        {
            var data = JsonNode.Parse(json).AsObject();
            foreach (JsonObject game in data["Games"].AsArray())
            {
                this.games.Add(new GameTitle { Source = game, Id = (uint)game["Id"], Name = (string)game["Name"] });
            }

            foreach (JsonObject source in data["Gamers"].AsArray())
            {
                var gamer = new Gamer
                {
                    Gamertag = (string)source["Gamertag"],
                    Locale = (string)source["Locale"],
                    Membership = (string)source["Membership"],
                    Motto = (string)source["Motto"],
                    Location = (string)source["Location"],
                    Bio = (string)source["Bio"],
                    Online = (string)source["Presence"]["State"] == "Online",
                    LastSeen = (string)source["Presence"]["Title"],
                    Child = (bool)source["Child"],
                    Sharing = (ProfileSharing)Enum.Parse(typeof(ProfileSharing), (string)source["Sharing"]),
                    Avatar = (string)source["Avatar"],
                };
                foreach (JsonObject played in source["Played"].AsArray())
                {
                    var record = new Played { Game = this.Game((uint)played["GameId"]), LastPlayed = Time((string)played["LastPlayed"]) };
                    foreach (JsonObject earned in played["Earned"].AsArray())
                    {
                        record.Earned[(string)earned["Key"]] = Time((string)earned["At"]);
                    }

                    gamer.Played.Add(record);
                }

                this.gamers.Add(gamer);
            }

            foreach (JsonArray pair in data["Friendships"].AsArray())
            {
                this.friendships.Add(new KeyValuePair<Gamer, Gamer>(this.Named((string)pair[0]), this.Named((string)pair[1])));
            }

            foreach (JsonObject request in data["Requests"].AsArray())
            {
                this.requests.Add(new KeyValuePair<Gamer, Gamer>(this.Named((string)request["From"]), this.Named((string)request["To"])));
            }

            foreach (JsonObject message in data["Messages"].AsArray())
            {
                this.messages.Add(new Message
                {
                    Id = this.nextMessageId++,
                    To = this.Named((string)message["To"]),
                    From = this.Named((string)message["From"]),
                    Body = (string)message["Body"],
                    Sent = Time((string)message["Sent"]),
                    Read = (bool)message["Read"],
                    Type = (uint)message["Type"],
                });
            }

            foreach (JsonObject note in data["Notifications"].AsArray())
            {
                this.notifications.Add(new Notification
                {
                    Id = "notification-" + this.nextNotificationId++,
                    To = this.Named((string)note["To"]),
                    From = this.Named((string)note["From"]),
                    Type = (NotificationType)Enum.Parse(typeof(NotificationType), (string)note["Type"]),
                    Game = this.Game((uint)note["GameId"]),
                    SessionId = (string)note["SessionId"],
                    Sent = Time((string)note["Sent"]),
                    Status = (NotificationStatus)Enum.Parse(typeof(NotificationStatus), (string)note["Status"]),
                });
            }

            foreach (JsonObject tile in data["Spotlight"].AsArray())
            {
                this.spotlight.Add(tile);
            }
        }

        // ---------------------------------------------------------------- hosts

        /// <summary>uds-part.xboxlive.com: Friend.svc, Message.svc, GameData.svc, Profile.svc.</summary>
        public Reply Uds(Call call)
        {
            Reply refusal;
            var me = this.Caller(call, out refusal);
            if (me == null)
            {
                return refusal;
            }

            var path = call.Path.ToLowerInvariant();
            switch (call.Method + " " + path)
            {
                case "POST /friend.svc/add":
                    return this.AddFriend(me, call.Arg("gamertag"));
                case "POST /friend.svc/accept":
                    return this.AnswerRequest(me, call.Arg("gamertag"), true);
                case "POST /friend.svc/decline":
                    return this.AnswerRequest(me, call.Arg("gamertag"), false);
                case "POST /friend.svc/remove":
                    return this.RemoveFriend(me, call.Arg("gamertag"));
                case "GET /message.svc/summarylist":
                    return this.Summaries(me);
                case "GET /message.svc/messagedetails":
                    return this.Details(me, call.Arg("messageId"));
                case "DELETE /message.svc/delete":
                    return this.DeleteMessage(me, call.Arg("messageId"), false);
                case "DELETE /message.svc/block":
                    return this.DeleteMessage(me, call.Arg("messageId"), true);
                case "POST /message.svc/send":
                    return this.Send(me, call.Body);
                case "GET /gamedata.svc/games":
                    return this.Games(call);
                case "GET /gamedata.svc/achievements":
                    return this.Achievements(call);
                case "GET /profile.svc/profile":
                    return this.Profile(me, call);
                case "POST /profile.svc/":
                    return this.UpdateProfile(me, call.Body);
            }

            return null;
        }

        /// <summary>notifications.xboxlive.com/Notifications.svc: list, invite, delete, mark viewed.</summary>
        public Reply Notifications(Call call)
        {
            Reply refusal;
            var me = this.Caller(call, out refusal);
            if (me == null)
            {
                return refusal;
            }

            var path = call.Path.ToLowerInvariant().TrimEnd('/');
            if (call.Method == "GET" && path == "/notifications.svc")
            {
                var count = call.IntArg("count", 20);
                var visibleOnly = string.Equals(call.Arg("userVisibleOnly"), "true", StringComparison.OrdinalIgnoreCase);
                var list = new NotificationList();
                list.AddRange(this.notifications
                    .Where(n => n.To == me && (!visibleOnly || !n.Type.ToString().StartsWith("Pending", StringComparison.Ordinal)))
                    .OrderByDescending(n => n.Sent)
                    .Take(count)
                    .Select(this.ToContract));
                return Xml(list);
            }

            if (call.Method == "POST" && path == "/notifications.svc/invite")
            {
                var invite = Read<InviteRequest>(call.Body);
                if (invite == null || string.IsNullOrWhiteSpace(invite.Recipients) || this.Game(invite.GameId) == null)
                {
                    return Error(400, InvalidArgument);
                }

                // A recipient may be marked "gamertag:<tag>" (or "email:<address>": no such gamer here).
                var recipients = invite.Recipients.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(r => this.Named(r.Trim().StartsWith("gamertag:", StringComparison.OrdinalIgnoreCase) ? r.Trim().Substring("gamertag:".Length) : r)).ToList();
                if (recipients.Any(r => r == null))
                {
                    return Error(404, GamertagDoesNotExist);
                }

                foreach (var recipient in recipients)
                {
                    this.notifications.Add(new Notification
                    {
                        Id = "notification-" + this.nextNotificationId++,
                        To = recipient,
                        From = me,
                        Type = NotificationType.FriendMatch,
                        Game = this.Game(invite.GameId),
                        SessionId = string.IsNullOrEmpty(invite.SessionId) ? Guid.NewGuid().ToString() : invite.SessionId,
                        Sent = DateTime.UtcNow,
                        Status = NotificationStatus.Unread,
                    });
                }

                return Reply.Empty(200);
            }

            var note = this.notifications.FirstOrDefault(n => n.To == me && n.Id == call.Arg("notification"));
            if (call.Method == "DELETE" && path == "/notifications.svc/delete")
            {
                if (note == null)
                {
                    return Error(404, InvalidArgument);
                }

                this.notifications.Remove(note);
                return Reply.Empty(200);
            }

            if (call.Method == "PUT" && path == "/notifications.svc/update")
            {
                if (note == null || call.Arg("status") != "Viewed")
                {
                    return Error(note == null ? 404 : 400, InvalidArgument);
                }

                note.Status = NotificationStatus.Read;
                return Reply.Empty(200);
            }

            return null;
        }

        /// <summary>pdlc.xboxlive.com/pdlc.svc/v1/context: the caller's legal locale.</summary>
        public Reply GamerContext(Call call)
        {
            Reply refusal;
            var me = this.Caller(call, out refusal);
            if (me == null)
            {
                return refusal;
            }

            return call.Path.Equals("/pdlc.svc/v1/context", StringComparison.OrdinalIgnoreCase) ? Xml(new GamerContext { LegalLocale = me.Locale }) : null;
        }

        /// <summary>avatarread-part.xboxlive.com/Manifest.svc/GetManifest (the caller's, with a token).</summary>
        public Reply MyAvatar(Call call)
        {
            Reply refusal;
            var me = this.Caller(call, out refusal);
            if (me == null)
            {
                return refusal;
            }

            return call.Path.Equals("/Manifest.svc/GetManifest", StringComparison.OrdinalIgnoreCase) ? Manifest(me) : null;
        }

        /// <summary>avatarread.xboxlive.com/Manifest.svc/?gt= (anyone's, no token).</summary>
        public Reply Avatar(Call call)
        {
            if (!call.Path.TrimEnd('/').Equals("/Manifest.svc", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            var gamer = this.Named(call.Arg("gt"));
            return gamer == null ? Error(404, GamertagDoesNotExist) : Manifest(gamer);
        }

        /// <summary>windowsphone.xbox.com/{locale}/Spotlight/HubFeed: the spotlight tiles shown in that locale.</summary>
        public Reply Spotlight(Call call)
        {
            var parts = call.Path.Trim('/').Split('/');
            if (parts.Length != 3 || !parts[1].Equals("Spotlight", StringComparison.OrdinalIgnoreCase) || !parts[2].Equals("HubFeed", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            Reply refusal;
            if (this.Caller(call, out refusal) == null)
            {
                return refusal;
            }

            var tiles = this.spotlight.Where(t => t["Locales"].AsArray().Any(l => string.Equals((string)l, parts[0], StringComparison.OrdinalIgnoreCase))).ToList();
            if (tiles.Count == 0)
            {
                return Error(404, InvalidArgument);
            }

            var feed = new SpotlightFeed { SpotlightGames = new List<SpotlightTile>() };
            foreach (var tile in tiles)
            {
                var game = this.Game((uint)tile["GameId"]);
                var type = (SpotlightUrlType)Enum.Parse(typeof(SpotlightUrlType), (string)tile["Type"]);
                feed.SpotlightGames.Add(new SpotlightTile
                {
                    AppUrl = new SpotlightAppUrl
                    {
                        Type = type,
                        TargetId = Guid.Parse((string)game.Source["AppId"]),
                        Target = type == SpotlightUrlType.Identified
                            ? string.Format(CultureInfo.InvariantCulture, "https://windowsphone.xbox.com/{0}/Games/{1}", parts[0], game.Id)
                            : game.Name,
                    },
                });
            }

            return Xml(feed);
        }

        // ---------------------------------------------------------------- friends

        private Reply AddFriend(Gamer me, string gamertag)
        {
            var other = this.Named(gamertag);
            if (other == null)
            {
                return Error(404, GamertagDoesNotExist);
            }

            if (other == me || this.AreFriends(me, other) || this.Requested(me, other))
            {
                return Error(400, InvalidArgument);
            }

            if (this.Requested(other, me))
            {
                return this.AnswerRequest(me, gamertag, true);
            }

            this.requests.Add(new KeyValuePair<Gamer, Gamer>(me, other));
            this.Deliver(me, other, me.Gamertag + " wants to be your friend.", (uint)MessageType.FriendRequestReceivedMessage);
            return Reply.Empty(200);
        }

        private Reply AnswerRequest(Gamer me, string gamertag, bool accept)
        {
            var other = this.Named(gamertag);
            if (other == null)
            {
                return Error(404, GamertagDoesNotExist);
            }

            if (!this.Requested(other, me))
            {
                return Error(400, InvalidArgument);
            }

            this.DropRequest(other, me);
            if (accept)
            {
                this.friendships.Add(new KeyValuePair<Gamer, Gamer>(me, other));
            }

            return Reply.Empty(200);
        }

        private Reply RemoveFriend(Gamer me, string gamertag)
        {
            var other = this.Named(gamertag);
            if (other == null)
            {
                return Error(404, GamertagDoesNotExist);
            }

            var removed = this.friendships.RemoveAll(f => (f.Key == me && f.Value == other) || (f.Key == other && f.Value == me))
                + this.DropRequest(me, other);
            return removed == 0 ? Error(400, InvalidArgument) : Reply.Empty(200);
        }

        /// <summary>Drops the request from one gamer to another and the message delivered with it; returns the requests dropped.</summary>
        private int DropRequest(Gamer from, Gamer to)
        {
            this.messages.RemoveAll(m => m.To == to && m.From == from && m.Type == (uint)MessageType.FriendRequestReceivedMessage);
            return this.requests.RemoveAll(r => r.Key == from && r.Value == to);
        }

        private bool AreFriends(Gamer a, Gamer b)
        {
            return this.friendships.Any(f => (f.Key == a && f.Value == b) || (f.Key == b && f.Value == a));
        }

        private bool Requested(Gamer from, Gamer to)
        {
            return this.requests.Any(r => r.Key == from && r.Value == to);
        }

        // ---------------------------------------------------------------- messages

        private Reply Summaries(Gamer me)
        {
            var summaries = this.messages.Where(m => m.To == me).OrderByDescending(m => m.Sent).Select(m => new MessageSummary
            {
                MessageId = m.Id,
                SenderGamertag = m.From.Gamertag,
                Subject = m.Body.Length > 40 ? m.Body.Substring(0, 40) : m.Body,
                SentTime = m.Sent,
                MessageType = m.Type,
                HasBeenRead = m.Read,
                CanDelete = true,
                CanDisplayOnDevice = true,
            }).ToList();
            return Xml(new MessageSummariesResponse { Summaries = summaries });
        }

        private Reply Details(Gamer me, string messageId)
        {
            var message = this.Mine(me, messageId);
            if (message == null)
            {
                return Error(404, InvalidArgument);
            }

            message.Read = true;
            return Xml(new MessageDetails { MessageBody = message.Body });
        }

        private Reply DeleteMessage(Gamer me, string messageId, bool block)
        {
            var message = this.Mine(me, messageId);
            if (message == null)
            {
                return Error(404, InvalidArgument);
            }

            this.messages.Remove(message);
            if (block)
            {
                me.Blocked.Add(message.From);
                this.messages.RemoveAll(m => m.To == me && m.From == message.From);
            }

            return Xml(new ResponseWithErrorCode { ErrorCode = 0 });
        }

        private Reply Send(Gamer me, string body)
        {
            var request = Read<SendMessageRequest>(body);
            if (request == null || request.Recipients == null || request.Recipients.Count == 0 || string.IsNullOrWhiteSpace(request.MessageText))
            {
                return Error(400, InvalidArgument);
            }

            var recipients = request.Recipients.Select(this.Named).ToList();
            if (recipients.Any(r => r == null))
            {
                return Error(404, GamertagDoesNotExist);
            }

            foreach (var recipient in recipients)
            {
                this.Deliver(me, recipient, request.MessageText, 0);
            }

            return Xml(new ResponseWithErrorCode { ErrorCode = 0 });
        }

        private void Deliver(Gamer from, Gamer to, string body, uint type)
        {
            if (!to.Blocked.Contains(from))
            {
                this.messages.Add(new Message { Id = this.nextMessageId++, From = from, To = to, Body = body, Sent = DateTime.UtcNow, Type = type });
            }
        }

        private Message Mine(Gamer me, string messageId)
        {
            uint id;
            return uint.TryParse(messageId, out id) ? this.messages.FirstOrDefault(m => m.To == me && m.Id == id) : null;
        }

        // ---------------------------------------------------------------- games, achievements, profiles

        /// <summary>games?gamertags=a[,b]&amp;pageStart=&amp;pageCount=: one games list per gamertag, over the page of the games any of them played.</summary>
        private Reply Games(Call call)
        {
            var tags = this.NamedIn(call);
            if (tags == null)
            {
                return Error(404, GamertagDoesNotExist);
            }

            var page = Math.Max(0, call.IntArg("pageStart", 0));
            var size = Math.Max(1, call.IntArg("pageCount", 20));
            var union = tags.SelectMany(t => t.Played)
                .GroupBy(p => p.Game)
                .OrderByDescending(g => g.Max(p => p.LastPlayed))
                .Select(g => g.Key)
                .ToList();
            var shown = union.Skip(page * size).Take(size).ToList();
            var answer = new Games
            {
                TotalUniqueGames = (uint)union.Count,
                LastLoadedPage = (uint)page,
                UserGamesCollection = tags.Select(t => new UserGames
                {
                    GameList = shown.Select(g => t.Played.FirstOrDefault(p => p.Game == g)).Where(p => p != null).Select(this.ToGameInfo).ToList(),
                }).ToList(),
            };
            return Xml(answer);
        }

        /// <summary>achievements?gamertags=a[,b]&amp;gameId=: each gamer's achievements of that game.</summary>
        private Reply Achievements(Call call)
        {
            var tags = this.NamedIn(call);
            if (tags == null)
            {
                return Error(404, GamertagDoesNotExist);
            }

            uint gameId;
            if (!uint.TryParse(call.Arg("gameId"), out gameId) || this.Game(gameId) == null)
            {
                return Error(400, InvalidArgument);
            }

            var game = this.Game(gameId);
            var answer = new Achievements { UserAchievementsCollection = new List<UserAchievements>() };
            foreach (var gamer in tags)
            {
                var played = gamer.Played.FirstOrDefault(p => p.Game == game) ?? new Played { Game = game };
                var list = game.Source["Achievements"].AsArray().Select(a =>
                {
                    DateTime at;
                    var earned = played.Earned.TryGetValue((string)a["Key"], out at);
                    return new Achievement
                    {
                        Key = (string)a["Key"],
                        Name = (string)a["Name"],
                        HowToEarn = (string)a["HowToEarn"],
                        Gamerscore = (int)a["Gamerscore"],
                        IsEarned = earned,
                        EarnedDateTime = earned ? at : DateTime.MinValue,
                        DisplayBeforeEarned = !(bool)a["Secret"],
                        GameTitle = game.Name,
                    };
                }).ToList();
                answer.UserAchievementsCollection.Add(new UserAchievements
                {
                    Gamerscore = (uint)list.Where(a => a.IsEarned).Sum(a => a.Gamerscore),
                    TotalPossibleGamerscore = (uint)list.Sum(a => a.Gamerscore),
                    TotalAchievementsEarned = (uint)list.Count(a => a.IsEarned),
                    TotalPossibleAchievements = (uint)list.Count,
                    AchievementList = list,
                });
            }

            return Xml(answer);
        }

        /// <summary>profile?sectionFlags=&amp;gamerTag=: the friends section alone is a FullFriendList; other sections make a ProfileEx (with the friends section: the confirmed friends).</summary>
        private Reply Profile(Gamer me, Call call)
        {
            long flags;
            if (!long.TryParse(call.Arg("sectionFlags"), out flags) || flags == 0)
            {
                return Error(400, InvalidArgument);
            }

            var tag = call.Arg("gamerTag");
            var gamer = string.IsNullOrWhiteSpace(tag) ? me : this.Named(tag);
            if (gamer == null)
            {
                return Error(404, GamertagDoesNotExist);
            }

            if (flags == 4)
            {
                var list = new XmlSerializableList<Friend>();
                foreach (var other in this.gamers.Where(g => g != gamer))
                {
                    var state = this.AreFriends(gamer, other) ? FriendState.Confirmed
                        : this.Requested(gamer, other) ? FriendState.PendingSend
                        : this.Requested(other, gamer) ? FriendState.PendingReceive
                        : FriendState.None;
                    if (state != FriendState.None)
                    {
                        list.Add(new Friend(null) { ProfileEx = this.ToProfile(other, 1 | 32, gamer), FriendStateVal = state });
                    }
                }

                return Xml(new FullFriendList { FriendList = list });
            }

            return Xml(this.ToProfile(gamer, flags, me));
        }

        private Reply UpdateProfile(Gamer me, string body)
        {
            var update = Read<SendProfileUpdate>(body);
            if (update == null || update.ProfileProperties == null || update.ProfileProperties.Count == 0)
            {
                return Error(400, InvalidArgument);
            }

            var limits = new Dictionary<ProfileProperty, int> { { ProfileProperty.UniqueModernGamertag, 129 }, { ProfileProperty.MottoModerated, 21 }, { ProfileProperty.Location, 40 }, { ProfileProperty.Bio, 499 } };
            foreach (var property in update.ProfileProperties)
            {
                var text = property.Value == null ? string.Empty : property.Value.ToString();
                if (text.Length > limits[property.Key] || (property.Key == ProfileProperty.UniqueModernGamertag && text.Trim().Length == 0))
                {
                    return Error(400, InvalidArgument);
                }
            }

            foreach (var property in update.ProfileProperties)
            {
                var text = property.Value == null ? string.Empty : property.Value.ToString();
                switch (property.Key)
                {
                    case ProfileProperty.UniqueModernGamertag:
                        me.DisplayName = text.Trim();
                        break;
                    case ProfileProperty.MottoModerated:
                        me.Motto = text;
                        break;
                    case ProfileProperty.Location:
                        me.Location = text;
                        break;
                    case ProfileProperty.Bio:
                        me.Bio = text;
                        break;
                }
            }

            return Reply.Empty(200);
        }

        private ProfileEx ToProfile(Gamer gamer, long flags, Gamer viewer)
        {
            var profile = new ProfileEx();
            if ((flags & 1) != 0)
            {
                var hidden = gamer != viewer && (gamer.Sharing == ProfileSharing.Blocked || (gamer.Sharing == ProfileSharing.FriendsOnly && !this.AreFriends(gamer, viewer)));
                profile.GamerTag = gamer.Gamertag;
                profile.DisplayName = gamer.DisplayName ?? gamer.Gamertag;
                profile.GamerScore = (int)gamer.Played.Sum(p => Score(p));
                profile.MembershipLevel = gamer.Membership;
                profile.Motto = hidden ? string.Empty : gamer.Motto;
                profile.Location = hidden ? string.Empty : gamer.Location;
                profile.Bio = hidden ? string.Empty : gamer.Bio;
                profile.AvatarImageURL = "http://avatar.xboxlive.com/avatar/" + Uri.EscapeDataString(gamer.Gamertag) + "/avatar-body.png";
                profile.SmallGamerPicUrl = "http://avatar.xboxlive.com/avatar/" + Uri.EscapeDataString(gamer.Gamertag) + "/avatarpic-s.png";
                profile.IsParentallyControlled = gamer.Child;
                profile.ParentalControlGroup = gamer.Child ? ParentalControlGroup.Child : ParentalControlGroup.None;
                profile.ShowGamerProfile = gamer.Sharing;
            }

            if ((flags & 4) != 0)
            {
                profile.Friends = new XmlSerializableList<ProfileEx>();
                profile.Friends.AddRange(this.gamers.Where(g => g != gamer && this.AreFriends(gamer, g)).Select(g => this.ToProfile(g, 1 | 32, gamer)));
            }

            if ((flags & 8) != 0)
            {
                profile.RecentGames = gamer.Played.OrderByDescending(p => p.LastPlayed).Take(5).Select(this.ToGameInfo).ToList();
            }

            if ((flags & 32) != 0)
            {
                profile.PresenceInfo = new PresenceInfo { PresenceState = gamer.Online ? PresenceState.Online : PresenceState.Offline, LastSeenTitleName = gamer.LastSeen };
            }

            return profile;
        }

        private GameInfo ToGameInfo(Played played)
        {
            return new GameInfo
            {
                Id = played.Game.Id,
                Name = played.Game.Name,
                ImageUrl = BoxArt(played.Game),
                Gamerscore = Score(played),
                AchievementsEarned = (uint)played.Earned.Count,
                TotalAchievements = (uint)played.Game.Source["Achievements"].AsArray().Count,
            };
        }

        private InvitationNotification ToContract(Notification note)
        {
            return new InvitationNotification
            {
                Id = note.Id,
                Type = note.Type,
                TypeDisplayName = note.Type.ToString().StartsWith("Pending", StringComparison.Ordinal) || note.Type == NotificationType.TurnBased ? "Your turn" : "Game invite",
                Status = note.Status,
                From = new NotificationSender { GamerTag = note.From.Gamertag },
                GameId = note.Game.Id,
                GameDisplayName = note.Game.Name,
                SessionId = note.SessionId,
                SentTime = note.Sent,
                Images = new List<NotificationImage> { new NotificationImage { ImageUrl = BoxArt(note.Game) } },
            };
        }

        /// <summary>The gamerscore a gamer earned in a game.</summary>
        private static uint Score(Played played)
        {
            return (uint)played.Game.Source["Achievements"].AsArray().Where(a => played.Earned.ContainsKey((string)a["Key"])).Sum(a => (int)a["Gamerscore"]);
        }

        private static string BoxArt(GameTitle game)
        {
            return string.Format(CultureInfo.InvariantCulture, "http://tiles.xbox.com/consoleAssets/{0:X8}/en-US/smallboxart.jpg", game.Id);
        }

        private static Reply Manifest(Gamer gamer)
        {
            return Xml(new AvatarManifests { Manifests = new[] { new AvatarManifest { Manifest = gamer.Avatar } } });
        }

        // ---------------------------------------------------------------- helpers

        /// <summary>The gamer named in the token header; no header: 401, an unknown gamertag: 401.</summary>
        private Gamer Caller(Call call, out Reply refusal)
        {
            var gamer = this.Named(Call.XblClaims(call.Header("X-PartnerAuthorization") ?? call.Header("X-Authorization"), "1.0"));
            refusal = gamer == null ? Error(401, FrontDoorError) : null;
            return gamer;
        }

        /// <summary>The gamers named in ?gamertags=a[,b]; null when any of them is unknown.</summary>
        private List<Gamer> NamedIn(Call call)
        {
            var named = (call.Arg("gamertags") ?? string.Empty).Split(',').Select(this.Named).ToList();
            return named.Contains(null) ? null : named;
        }

        private Gamer Named(string gamertag)
        {
            return string.IsNullOrWhiteSpace(gamertag) ? null : this.gamers.FirstOrDefault(g => string.Equals(g.Gamertag, gamertag.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        private GameTitle Game(uint id)
        {
            return this.games.FirstOrDefault(g => g.Id == id);
        }

        private static DateTime Time(string text)
        {
            return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
        }

        private static Reply Error(int status, uint code)
        {
            var reply = Xml(new ServiceErrorMessage { LIVEnErrorCode = code });
            reply.Status = status;
            return reply;
        }

        private static Reply Xml<T>(T value)
        {
            using (var buffer = new MemoryStream())
            {
                new DataContractSerializer(typeof(T)).WriteObject(buffer, value);
                return new Reply { Status = 200, ContentType = "application/xml; charset=utf-8", Body = buffer.ToArray() };
            }
        }

        private static T Read<T>(string body) where T : class
        {
            if (string.IsNullOrWhiteSpace(body))
            {
                return null;
            }

            try
            {
                using (var reader = XmlReader.Create(new StringReader(body)))
                {
                    return new DataContractSerializer(typeof(T)).ReadObject(reader) as T;
                }
            }
            catch (SerializationException)
            {
                return null;
            }
            catch (XmlException)
            {
                return null;
            }
        }

        private sealed class GameTitle
        {
            public uint Id { get; set; }

            public string Name { get; set; }

            public JsonObject Source { get; set; }
        }

        private sealed class Gamer
        {
            public Gamer()
            {
                this.Played = new List<Played>();
                this.Blocked = new HashSet<Gamer>();
            }

            public string Gamertag { get; set; }

            public string DisplayName { get; set; }

            public string Locale { get; set; }

            public string Membership { get; set; }

            public string Motto { get; set; }

            public string Location { get; set; }

            public string Bio { get; set; }

            public bool Online { get; set; }

            public string LastSeen { get; set; }

            public bool Child { get; set; }

            public ProfileSharing Sharing { get; set; }

            public string Avatar { get; set; }

            public List<Played> Played { get; private set; }

            public HashSet<Gamer> Blocked { get; private set; }
        }

        private sealed class Played
        {
            public Played()
            {
                this.Earned = new Dictionary<string, DateTime>();
            }

            public GameTitle Game { get; set; }

            public DateTime LastPlayed { get; set; }

            public Dictionary<string, DateTime> Earned { get; private set; }
        }

        private sealed class Message
        {
            public uint Id { get; set; }

            public Gamer From { get; set; }

            public Gamer To { get; set; }

            public string Body { get; set; }

            public DateTime Sent { get; set; }

            public bool Read { get; set; }

            public uint Type { get; set; }
        }

        private sealed class Notification
        {
            public string Id { get; set; }

            public Gamer From { get; set; }

            public Gamer To { get; set; }

            public NotificationType Type { get; set; }

            public GameTitle Game { get; set; }

            public string SessionId { get; set; }

            public DateTime Sent { get; set; }

            public NotificationStatus Status { get; set; }
        }
    }
}
