// Stands in for the Windows Phone platform's Microsoft.Phone.Info.DeviceExtendedProperties: the
// device's unique id is 20 random bytes made on first use and kept in the stand-in's data folder.
using System;
using System.IO;
using System.Security.Cryptography;

namespace Microsoft.Phone.Info
{
    public static class DeviceExtendedProperties
    {
        public static object GetValue(string propertyName)
        {
            if (propertyName != "DeviceUniqueId")
            {
                throw new ArgumentOutOfRangeException("propertyName", propertyName, "Unknown device property.");
            }

            string path = Path.Combine(WindowsPhone.DataFolder.Root, "__DeviceUniqueId");
            if (!File.Exists(path))
            {
                File.WriteAllBytes(path, RandomNumberGenerator.GetBytes(20));
            }

            return File.ReadAllBytes(path);
        }
    }
}
