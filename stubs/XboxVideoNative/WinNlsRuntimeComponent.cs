// Stands in for the native XboxVideoNative.WinNlsRuntimeComponent: the free space of the drive
// that holds the given folder.
using System.IO;

namespace XboxVideoNative
{
    public sealed class WinNlsRuntimeComponent
    {
        public ulong GetAvailableBytes(string path)
        {
            return (ulong)new DriveInfo(Path.GetFullPath(path)).AvailableFreeSpace;
        }
    }
}
