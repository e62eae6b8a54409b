/*
 * Exposes one settable, process-wide States value named StateToTest.
 */
namespace GamesHub.Model
{
    public static class StubConfig
    {
        public static States StateToTest { get; set; }
    }
}
