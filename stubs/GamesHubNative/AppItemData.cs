// Stand-in for the native GamesHubNative.AppItemData: a store item suggested to the user.
namespace GamesHubNative
{
    using System;

    public sealed class AppItemData
    {
        public AppItemData(Guid productId, string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullException("name");
            }

            this.ProductId = productId;
            this.Name = name;
        }

        public Guid ProductId { get; private set; }

        public string Name { get; private set; }

        public string ThumbnailUrl { get; set; }
    }
}
