namespace GamesHub.Social.Tests
{
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using GamesHub.Shell;
    using GamesHub.View;
    using GamesHub.ViewModel;
    using Xunit;

    /// <summary>
    /// Finding gamers, their profiles and the friendship between them.
    /// </summary>
    public class FriendJobTests
    {
        [Fact]
        public async Task FindAGamerOpensTheirProfile()
        {
            var find = await Hub.StartAt<FindAFriendPageViewModel>(c => c.NavigateToFindAFriend());
            await Hub.OnUI(() =>
            {
                find.GamerTag = "Quiet Fox";
                find.Search.Execute(null);
            });
            await Hub.Navigated();

            var page = await Hub.Shown<YouProfilePage>();
            var profile = await Hub.OnUI(() => (YouProfilePageViewModel)page.DataContext);
            await Hub.Until(() => profile.YouGamer != null, "the profile has loaded");
            Assert.Equal("Quiet Fox", await Hub.OnUI(() => profile.YouGamer.GamerTag));
        }
    }
}
