// Stands in for the phone's Windows.Storage.KnownFolders: the video library is the folder Videos
// in the stand-in's data folder (see WindowsPhone.DataFolder).
namespace Windows.Storage
{
    using global::System.IO;

    public static class KnownFolders
    {
        public static StorageFolder VideosLibrary
        {
            get
            {
                string path = Path.Combine(WindowsPhone.DataFolder.Root, "Videos");
                Directory.CreateDirectory(path);
                return new StorageFolder(path);
            }
        }
    }
}
