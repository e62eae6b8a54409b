namespace GamesHub.Services.Tests
{
    using System.Linq;
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using Toolkit.Common;
    using Xunit;

    /// <summary>
    /// Profiles and friends through the model managers and the service manager, against the stand-in server.
    /// </summary>
    public class ProfileTests : ServiceTestBase, IClassFixture<StandInFixture>
    {
        public ProfileTests(StandInFixture server)
            : base(server)
        {
        }

        [Fact]
        public void MyProfileAndAnotherGamersProfileAreLoaded()
        {
            ProfileManager mine = this.Models.ProfileManager;
            YouProfileManager others = this.Models.YouProfileManager;

            Assert.True(OnUi(() => mine.RefreshGamer(true)));
            Assert.True(OnUi(() => others.RefreshData("Coral Queen", true)));

            ProfileEx me = OnUi(() => mine.GetCurrentData());
            Assert.Equal(Me, me.GamerTag);
            Assert.Equal("Always one more level", me.Motto);
            Assert.Equal(Me, OnUi(() => Task.FromResult(mine.Gamer.GamerTag)));
            ProfileEx coral = others.GetCurrentData("Coral Queen");
            Assert.Equal("Reef explorer", coral.Motto);
            Assert.False(coral.IsOnline);
            Assert.Equal("Harbour Racer", coral.RecentGames.Skip(1).First().Name);
        }

        [Fact]
        public void FriendListHoldsFriendsAndRequestsBothWays()
        {
            FullFriendListManager friends = this.Models.FullFriendListManager;

            Assert.True(OnUi(() => friends.RefreshData(true)));

            var states = OnUi(() => friends.GetCurrentData()).ToDictionary(f => f.ProfileEx.GamerTag, f => f.FriendStateVal);
            Assert.Equal(FriendState.Confirmed, states["Coral Queen"]);
            Assert.Equal(FriendState.Confirmed, states["Turbo Otter"]);
            Assert.Equal(FriendState.PendingReceive, states["Quiet Fox"]);
            Assert.Equal(FriendState.PendingSend, states["Little Comet"]);
        }

        [Fact]
        public async Task AcceptingAndRemovingFriendsChangesTheFriendList()
        {
            string locale = this.Locale();

            await this.Service.AcceptFriend("Quiet Fox", locale);
            await this.Service.RemoveFriend("Turbo Otter", locale);

            var states = OnUi(async () =>
            {
                await this.Models.FullFriendListManager.RefreshData(true);
                return await this.Models.FullFriendListManager.GetCurrentData();
            }).ToDictionary(f => f.ProfileEx.GamerTag, f => f.FriendStateVal);
            Assert.Equal(FriendState.Confirmed, states["Quiet Fox"]);
            Assert.False(states.ContainsKey("Turbo Otter"));
        }

        [Fact]
        public async Task ProfileUpdateIsShownOnTheNextLoad()
        {
            var update = new SendProfileUpdate
            {
                SectionFlags = (long)UpdateProfileSection.DifferenceProfile,
                ProfileProperties = new XmlSerializableDictionary<ProfileProperty, object>
                {
                    { ProfileProperty.MottoModerated, "New motto" },
                    { ProfileProperty.Location, "Oslo" },
                },
            };

            await this.Service.UpdateProfile(update, this.Locale());

            ProfileManager mine = this.Models.ProfileManager;
            mine.Invalidate();
            Assert.True(OnUi(() => mine.RefreshGamer()));
            ProfileEx me = OnUi(() => mine.GetCurrentData());
            Assert.Equal("New motto", me.Motto);
            Assert.Equal("Oslo", me.Location);
        }
    }
}
