/*
 * Checks MessageBoxManager's queue through Guide, which records each shown text in Guide.Shown and
 * answers with Guide.Answer. Boxes requested together are shown one at a time. While a High box is
 * pending, another High request and an Informational request return false without being shown, and
 * a box with the default priority waits its turn.
 */
namespace GamesHub.Shell.Tests
{
    using System.Linq;
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using Microsoft.Xna.Framework.GamerServices;
    using Xunit;

    public class MessageBoxManagerTests
    {
        [Fact]
        public async Task BoxesAreShownOneAtATimeAndAPendingHighBoxHoldsBackOthersOfItsRank()
        {
            await Phone.Install();
            IMessageBoxManager boxes = new MessageBoxManager();
            Task<bool>[] shown = null;

            await Phone.OnUI(() =>
            {
                // All four are requested in one UI-thread call, so each arrives while "high one"
                // is still pending.
                shown = new[]
                {
                    boxes.Show("high one", "t", "ok", MessageBoxPriority.High),
                    boxes.Show("high two", "t", "ok", MessageBoxPriority.High),
                    boxes.Show("a notice", "t", "ok", MessageBoxPriority.Informational),
                    boxes.Show("queued", "t", "ok"),
                };
            });

            // Results come in request order: the first High box and the default-priority box are
            // shown and answered true, the other two give false.
            Assert.Equal(new[] { true, false, false, true }, await Phone.Within(Task.WhenAll(shown)));
            Assert.DoesNotContain("high two", Guide.Shown);
            Assert.DoesNotContain("a notice", Guide.Shown);
            Assert.True(Guide.Shown.IndexOf("high one") < Guide.Shown.IndexOf("queued"));
            // Once the queue has drained, an Informational box is shown again, so the hold lasts
            // only while the High box is pending.
            Assert.True(await Phone.Within(Phone.OnUI(() => boxes.Show("a later notice", "t", "ok", MessageBoxPriority.Informational))));
        }

        [Fact]
        public async Task ThePrioritiesCallersNameAreShownAndTheFirstButtonAnswersTrue()
        {
            await Phone.Install();
            IMessageBoxManager boxes = new MessageBoxManager();

            foreach (MessageBoxPriority priority in new[] { MessageBoxPriority.Batched, MessageBoxPriority.Medium, MessageBoxPriority.Urgent, MessageBoxPriority.Immediate })
            {
                // With the default answer the first button is chosen, so each priority named here
                // is shown and returns true.
                Assert.True(await Phone.Within(Phone.OnUI(() => boxes.Show(priority.ToString(), "t", "yes", "no", priority))));
            }

            // With Guide.Answer set to 1, the first button is not chosen and Show returns false.
            Guide.Answer = 1;
            Assert.False(await Phone.Within(Phone.OnUI(() => boxes.Show("declined", "t", "yes", "no"))));
        }
    }
}
