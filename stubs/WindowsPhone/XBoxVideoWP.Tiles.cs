// Stands in for the phone's Start tiles (Microsoft.Phone.Shell.ShellTile and its tile data) and for
// System.Windows.Media.Imaging.WriteableBitmap as XBoxVideo uses them: the app's own tile is always
// first in ActiveTiles, Create adds a secondary tile (one per navigation URI), Update keeps the data
// given and Delete removes the tile. As the phone's Start keeps the tiles when the app closes, they are
// kept in a file under the stand-in's data folder and read back by a new start (Reset, host side, makes
// the next use read them again). A writeable bitmap of an element draws nothing (no renderer):
// SaveJpeg writes a blank picture of the asked size (as a BMP image).
namespace Microsoft.Phone.Shell
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text.Json;
    using System.Xml.Linq;

    public abstract class ShellTileData
    {
        public string Title { get; set; }
    }

    public class StandardTileData : ShellTileData
    {
        public Uri BackgroundImage { get; set; }

        public Uri BackBackgroundImage { get; set; }

        public string BackTitle { get; set; }

        public string BackContent { get; set; }

        public int? Count { get; set; }
    }

    public class FlipTileData : StandardTileData
    {
        public Uri SmallBackgroundImage { get; set; }

        public Uri WideBackgroundImage { get; set; }

        public Uri WideBackBackgroundImage { get; set; }
    }

    public sealed class ShellTile
    {
        private static readonly object Gate = new object();

        private static List<ShellTile> tiles;

        private ShellTile(Uri navigationUri, ShellTileData data, bool supportsWideTile)
        {
            this.NavigationUri = navigationUri;
            this.Data = data;
            this.SupportsWideTile = supportsWideTile;
        }

        /// <summary>Gets the app tile (first) and the tiles the app pinned.</summary>
        public static IEnumerable<ShellTile> ActiveTiles
        {
            get
            {
                lock (Gate)
                {
                    return Tiles.ToList();
                }
            }
        }

        public Uri NavigationUri { get; private set; }

        /// <summary>Gets the data last given (host side).</summary>
        public ShellTileData Data { get; private set; }

        public bool SupportsWideTile { get; private set; }

        /// <summary>Gets the tiles, read from Start's file at first use (the caller holds Gate).</summary>
        private static List<ShellTile> Tiles
        {
            get { return tiles ?? (tiles = Load()); }
        }

        private static string FilePath
        {
            get { return Path.Combine(WindowsPhone.DataFolder.Root, "__ShellTiles"); }
        }

        /// <summary>Host side: forgets the tiles read, so the next use reads Start's file again (as a new start of the app does).</summary>
        public static void Reset()
        {
            lock (Gate)
            {
                tiles = null;
            }
        }

        public static void Create(Uri navigationUri, ShellTileData initialData, bool supportsWideTile)
        {
            if (navigationUri == null || initialData == null)
            {
                throw new ArgumentNullException(navigationUri == null ? "navigationUri" : "initialData");
            }

            lock (Gate)
            {
                if (Tiles.Skip(1).Any(t => t.NavigationUri.OriginalString == navigationUri.OriginalString))
                {
                    throw new InvalidOperationException("A tile for " + navigationUri + " is already pinned.");
                }

                Tiles.Add(new ShellTile(navigationUri, initialData, supportsWideTile));
                Save();
            }
        }

        public void Update(ShellTileData data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            lock (Gate)
            {
                this.Data = data;
                Save();
            }
        }

        public void Delete()
        {
            lock (Gate)
            {
                if (Tiles.IndexOf(this) == 0)
                {
                    throw new InvalidOperationException("The app's own tile cannot be deleted.");
                }

                Tiles.Remove(this);
                Save();
            }
        }

        /// <summary>The tiles Start's file keeps (each its address, size and data, by its type), else the app's own tile alone.</summary>
        private static List<ShellTile> Load()
        {
            if (!File.Exists(FilePath))
            {
                return new List<ShellTile> { new ShellTile(new Uri("/", UriKind.Relative), null, true) };
            }

            return XElement.Load(FilePath).Elements("Tile").Select(t => new ShellTile(
                new Uri((string)t.Attribute("NavigationUri"), UriKind.RelativeOrAbsolute),
                t.Attribute("Type") == null ? null : (ShellTileData)JsonSerializer.Deserialize(t.Value, Type.GetType((string)t.Attribute("Type"))),
                (bool)t.Attribute("SupportsWideTile"))).ToList();
        }

        /// <summary>Writes the tiles to Start's file (the caller holds Gate).</summary>
        private static void Save()
        {
            new XElement("Tiles", Tiles.Select(t => new XElement(
                "Tile",
                new XAttribute("NavigationUri", t.NavigationUri.OriginalString),
                new XAttribute("SupportsWideTile", t.SupportsWideTile),
                t.Data == null ? null : new XAttribute("Type", t.Data.GetType().AssemblyQualifiedName),
                t.Data == null ? null : JsonSerializer.Serialize(t.Data, t.Data.GetType())))).Save(FilePath);
        }
    }
}

namespace System.Windows.Media.Imaging
{
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Media;

    public class WriteableBitmap
    {
        public WriteableBitmap(UIElement element, Transform transform)
        {
            FrameworkElement frameworkElement = element as FrameworkElement;
            this.PixelWidth = frameworkElement != null ? (int)frameworkElement.ActualWidth : 0;
            this.PixelHeight = frameworkElement != null ? (int)frameworkElement.ActualHeight : 0;
        }

        public int PixelWidth { get; private set; }

        public int PixelHeight { get; private set; }
    }

    public static class Extensions
    {
        /// <summary>Writes the bitmap at the given size; nothing was drawn into it, so the picture is blank (white).</summary>
        public static void SaveJpeg(this WriteableBitmap bitmap, Stream targetStream, int targetWidth, int targetHeight, int orientation, int quality)
        {
            if (targetWidth <= 0 || targetHeight <= 0)
            {
                throw new ArgumentException("The size must be positive.");
            }

            int rowSize = ((targetWidth * 3) + 3) & ~3;
            int imageSize = rowSize * targetHeight;
            BinaryWriter writer = new BinaryWriter(targetStream);
            writer.Write((byte)'B');
            writer.Write((byte)'M');
            writer.Write(54 + imageSize);
            writer.Write(0);
            writer.Write(54);
            writer.Write(40);
            writer.Write(targetWidth);
            writer.Write(targetHeight);
            writer.Write((short)1);
            writer.Write((short)24);
            writer.Write(0);
            writer.Write(imageSize);
            writer.Write(2835);
            writer.Write(2835);
            writer.Write(0);
            writer.Write(0);
            byte[] row = new byte[rowSize];
            for (int i = 0; i < targetWidth * 3; i++)
            {
                row[i] = 0xFF;
            }

            for (int y = 0; y < targetHeight; y++)
            {
                writer.Write(row);
            }

            writer.Flush();
        }
    }
}
