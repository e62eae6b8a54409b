/*
 * Runs IsolatedStorageManager over the data folder set up by Phone. It checks that settings
 * overwrite and survive a settings reset, that clearing a folder keeps the folder, and that
 * missing files fail with IsolatedStorageException.
 */
namespace Toolkit.Tests
{
    using System.IO.IsolatedStorage;
    using System.Threading.Tasks;
    using Xunit;

    public class IsolatedStorageManagerTests
    {
        private readonly IsolatedStorageManager storage;

        public IsolatedStorageManagerTests()
        {
            // Runs before each test with fresh service instances; the data folder is shared by all
            // tests in the process.
            Phone.RegisterServices();
            this.storage = new IsolatedStorageManager();
        }

        [Fact]
        public void SettingsAreUpdatedAndKeptAcrossARestart()
        {
            this.storage.SaveSetting("AccountStatusCache", "Active");
            // The second save replaces the first under the same key.
            this.storage.SaveSetting("AccountStatusCache", "Offline");

            // Drops the in-memory settings, so the next read must come from what was saved, as
            // after a restart.
            IsolatedStorageSettings.Reset();

            Assert.Equal("Offline", this.storage.TryGetSetting("AccountStatusCache", "Unknown"));
            // A key never saved gives back the default passed in.
            Assert.Equal("Unknown", this.storage.TryGetSetting("NeverSaved", "Unknown"));
        }

        [Fact]
        public async Task ClearingAFolderKeepsTheFolderAndMissingItemsFailAsStorageErrors()
        {
            await this.storage.CreateFolder("AvatarAssets");
            await this.storage.Save("AvatarAssets\\a.bin", "a");
            await this.storage.Save("AvatarAssets\\b.bin", "b");
            // Names come back without the folder prefix, in the order a.bin, b.bin.
            Assert.Equal(new[] { "a.bin", "b.bin" }, await this.storage.GetFileNames("AvatarAssets"));

            await this.storage.DeleteFolderContents("AvatarAssets");

            Assert.True(await this.storage.FolderExists("AvatarAssets"));
            Assert.Empty(await this.storage.GetFileNames("AvatarAssets"));
            Assert.False(await this.storage.FolderExists("Missing"));
            // Asking whether a file exists gives false, but loading or deleting one that is
            // missing throws.
            Assert.False(await this.storage.FileExists("AvatarAssets\\a.bin"));
            await Assert.ThrowsAsync<IsolatedStorageException>(() => this.storage.Load("AvatarAssets\\a.bin"));
            await Assert.ThrowsAsync<IsolatedStorageException>(() => this.storage.DeleteFile("AvatarAssets\\a.bin"));
        }
    }
}
