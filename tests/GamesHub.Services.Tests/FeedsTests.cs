namespace GamesHub.Services.Tests
{
    using System.Linq;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using GamesHubNative;
    using Xunit;

    /// <summary>
    /// The spotlight feed, avatar manifests and the gamer context, against the stand-in server.
    /// </summary>
    public class FeedsTests : ServiceTestBase, IClassFixture<StandInFixture>
    {
        public FeedsTests(StandInFixture server)
            : base(server)
        {
        }

        [Fact]
        public void TheSpotlightFeedIsTheOneOfTheAccountLocale()
        {
            SpotlightManager spotlight = this.Models.SpotlightManager;
            Assert.True(OnUi(() => spotlight.RefreshData(true)));
            int english = OnUi(() => spotlight.GetCurrentData()).SpotlightGames.Count;

            this.SignInAs("Quiet Fox");
            spotlight = this.Models.SpotlightManager;
            Assert.True(OnUi(() => spotlight.RefreshData(true)));
            SpotlightFeed german = OnUi(() => spotlight.GetCurrentData());

            Assert.True(german.SpotlightGames.Count < english);
            Assert.All(german.SpotlightGames, tile => Assert.NotEqual(System.Guid.Empty, tile.AppUrl.TargetId));
        }

        [Fact]
        public void AvatarManifestsAreLoadedForMeAndForAnotherGamer()
        {
            AvatarManifestManager avatars = this.Models.AvatarManifestManager;
            var scene = new GamesHubSceneSource();

            byte[] mine = OnUi(() => avatars.GetCurrentBinaryData(string.Empty, true, scene));
            byte[] coral = OnUi(() => avatars.GetCurrentBinaryData("Coral Queen", true, scene));

            Assert.NotNull(mine);
            Assert.NotNull(coral);
            Assert.NotEqual(mine, coral);
        }

        [Fact]
        public void TheGamerContextGivesTheAccountLocale()
        {
            Assert.Equal("en-US", this.Locale());

            this.SignInAs("Turbo Otter");
            GamerContextManager context = this.Models.GamerContextManager;

            Assert.True(OnUi(() => context.RefreshData(true)));
            Assert.Equal("en-GB", OnUi(() => context.GetCurrentData()).LegalLocale);
        }
    }
}
