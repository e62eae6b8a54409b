namespace GamesHub.Services.Tests
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using Xunit;

    /// <summary>
    /// Message summaries, details, send, delete and block, against the stand-in server.
    /// </summary>
    public class MessagesTests : ServiceTestBase, IClassFixture<StandInFixture>
    {
        public MessagesTests(StandInFixture server)
            : base(server)
        {
        }

        [Fact]
        public void SummariesAndDetailsAreLoadedAndReadingMarksTheMessageRead()
        {
            List<MessageSummary> summaries = this.Summaries();
            Assert.Equal(new[] { "Coral Queen", "Turbo Otter", "Quiet Fox" }, summaries.Select(s => s.SenderGamertag));
            MessageSummary fromCoral = summaries[0];
            Assert.False(fromCoral.HasBeenRead);

            MessageDetails details = OnUi(() => this.Models.MessagesManager.GetMessageDetails(fromCoral.MessageId));

            Assert.StartsWith("Race you in Harbour Racer tonight?", details.MessageBody);
            this.SignInAs(Me);
            Assert.True(this.Summaries()[0].HasBeenRead);
        }

        [Fact]
        public async Task ASentMessageReachesTheRecipient()
        {
            ResponseWithErrorCode result = await this.Service.SendMessage(new List<string> { "Turbo Otter" }, "See you online", this.Locale());

            Assert.Equal(0, result.ErrorCode);
            this.SignInAs("Turbo Otter");
            MessageSummary received = this.Summaries().Single();
            Assert.Equal(Me, received.SenderGamertag);
            Assert.Equal("See you online", received.Subject);
        }

        [Fact]
        public async Task ADeletedMessageLeavesTheList()
        {
            uint id = this.Summaries().Single(s => s.SenderGamertag == "Turbo Otter").MessageId;

            ResponseWithErrorCode result = await this.Service.DeleteMessage(id, this.Locale());

            Assert.Equal(0, result.ErrorCode);
            Assert.DoesNotContain(this.Summaries(), s => s.MessageId == id);
        }

        [Fact]
        public async Task ABlockedSendersMessagesGoAndNoMoreArrive()
        {
            uint id = this.Summaries().Single(s => s.SenderGamertag == "Coral Queen").MessageId;

            ResponseWithErrorCode result = await this.Service.BlockSender(id, this.Locale());
            this.SignInAs("Coral Queen");
            await this.Service.SendMessage(new List<string> { Me }, "Still there?", this.Locale());

            Assert.Equal(0, result.ErrorCode);
            this.SignInAs(Me);
            Assert.DoesNotContain(this.Summaries(), s => s.SenderGamertag == "Coral Queen");
        }

        private List<MessageSummary> Summaries()
        {
            MessagesManager messages = this.Models.MessagesManager;
            Assert.True(OnUi(() => messages.RefreshData(true)));
            return OnUi(() => messages.GetCurrentData());
        }
    }
}
