// Stand-in for the phone's installed-app APIs the games hub reads: Windows.ApplicationModel.Package
// and PackageId, Windows.Phone.Management.Deployment.InstallationManager and
// Windows.ApplicationModel.Store.CurrentApp. The installed apps and the running app's id come from
// data/installed-packages.json (or the file GAMESHUB_INSTALLED_PACKAGES names). A launch is recorded
// in System.Diagnostics.Trace; a package without a thumbnail has no thumbnail token.
namespace Windows.ApplicationModel
{
    using global::System;
    using global::System.Diagnostics;
    using Windows.Phone.Storage.SharedAccess;

    public sealed class PackageId
    {
        internal PackageId(string name, string productId)
        {
            this.Name = name;
            this.ProductId = productId;
        }

        public string Name { get; private set; }

        public string ProductId { get; private set; }
    }

    public sealed class Package
    {
        private readonly string thumbnailPath;

        internal Package(PackageId id, string thumbnailPath)
        {
            this.Id = id;
            this.thumbnailPath = thumbnailPath;
        }

        public PackageId Id { get; private set; }

        /// <summary>
        /// Launching here only writes the product id and parameters to Trace, whereas on the phone
        /// Package.Launch starts the installed app with those parameters.
        /// </summary>
        public void Launch(string parameters)
        {
            Trace.WriteLine("Package.Launch " + this.Id.ProductId + " " + (parameters ?? string.Empty));
        }

        public string GetThumbnailToken()
        {
            if (string.IsNullOrEmpty(this.thumbnailPath))
            {
                throw new InvalidOperationException("The package " + this.Id.Name + " has no thumbnail");
            }

            return SharedStorageAccessManager.AddFile(this.thumbnailPath);
        }
    }
}

namespace Windows.Phone.Management.Deployment
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;
    using global::System.Text.Json;
    using Windows.ApplicationModel;

    public static class InstallationManager
    {
        private const string PackagesVariable = "GAMESHUB_INSTALLED_PACKAGES";

        /// <summary>
        /// The apps come from the JSON file, read again on each call, not from the phone; a missing
        /// file, Packages array, Name or ProductId makes this throw.
        /// </summary>
        public static IEnumerable<Package> FindPackages()
        {
            var packages = new List<Package>();
            using (JsonDocument document = ReadPackagesFile())
            {
                foreach (JsonElement package in document.RootElement.GetProperty("Packages").EnumerateArray())
                {
                    string thumbnail = package.TryGetProperty("Thumbnail", out JsonElement file) ? file.GetString() : null;
                    if (!string.IsNullOrEmpty(thumbnail) && !Path.IsPathRooted(thumbnail))
                    {
                        thumbnail = Path.Combine(Path.GetDirectoryName(PackagesFile), thumbnail);
                    }

                    packages.Add(new Package(
                        new PackageId(package.GetProperty("Name").GetString(), "{" + package.GetProperty("ProductId").GetGuid().ToString() + "}"),
                        thumbnail));
                }
            }

            return packages;
        }

        internal static Guid GetCurrentAppId()
        {
            using (JsonDocument document = ReadPackagesFile())
            {
                return document.RootElement.GetProperty("CurrentAppId").GetGuid();
            }
        }

        private static string PackagesFile
        {
            get
            {
                string path = Environment.GetEnvironmentVariable(PackagesVariable);
                return string.IsNullOrWhiteSpace(path) ? Path.Combine(AppContext.BaseDirectory, "data", "installed-packages.json") : path;
            }
        }

        private static JsonDocument ReadPackagesFile()
        {
            return JsonDocument.Parse(File.ReadAllText(PackagesFile));
        }
    }
}

namespace Windows.ApplicationModel.Store
{
    using global::System;
    using Windows.Phone.Management.Deployment;

    public static class CurrentApp
    {
        public static Guid AppId
        {
            get { return InstallationManager.GetCurrentAppId(); }
        }
    }
}
