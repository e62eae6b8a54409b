// Stand-in for System.Windows.Media.Imaging.BitmapImage (Silverlight), an image source. Nothing is decoded or drawn:
// the image keeps the address it was made from, or the bytes SetSource read.
namespace System.Windows.Media.Imaging
{
    using System.IO;

    public sealed class BitmapImage : ImageSource
    {
        private byte[] source;

        public BitmapImage()
        {
        }

        public BitmapImage(Uri uriSource)
        {
            if (uriSource == null)
            {
                throw new ArgumentNullException("uriSource");
            }

            this.UriSource = uriSource;
        }

        public Uri UriSource { get; set; }

        public void SetSource(Stream streamSource)
        {
            if (streamSource == null)
            {
                throw new ArgumentNullException("streamSource");
            }

            using (var copy = new MemoryStream())
            {
                streamSource.CopyTo(copy);
                if (copy.Length == 0)
                {
                    throw new ArgumentException("The image stream is empty", "streamSource");
                }

                this.source = copy.ToArray();
            }
        }
    }
}
