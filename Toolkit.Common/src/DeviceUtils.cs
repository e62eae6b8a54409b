namespace Toolkit.Common
{
    using System;

    /// <summary>
    /// Device state the navigation rests on.
    /// </summary>
    public static class DeviceUtils
    {
        /// <summary>
        /// Gets a value indicating whether memory is running low: the memory load has reached the
        /// runtime's high-memory-load threshold.
        /// </summary>
        public static bool MemorySafezoneBreached
        {
            get
            {
                GCMemoryInfo info = GC.GetGCMemoryInfo();
                return info.HighMemoryLoadThresholdBytes > 0 && info.MemoryLoadBytes >= info.HighMemoryLoadThresholdBytes;
            }
        }
    }
}
