using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace XBoxVideo.WP.UserControls
{
    /// <summary>
    /// The front of a pinned title's tile: its picture with its name.
    /// </summary>
    public class PinTileControl : UserControl
    {
        private readonly TextBlock title = new TextBlock();
        private readonly Image image = new Image();

        public PinTileControl()
        {
            Width = 336;
            Height = 336;
            Grid grid = new Grid();
            grid.Children.Add(image);
            grid.Children.Add(title);
            Content = grid;
        }

        public string Title
        {
            get { return title.Text; }
            set { title.Text = value; }
        }

        public BitmapImage Image
        {
            get { return image.Source as BitmapImage; }
            set { image.Source = value; }
        }
    }

    /// <summary>
    /// The back of a pinned title's tile: its name.
    /// </summary>
    public class PinTileBackControl : UserControl
    {
        private readonly TextBlock title = new TextBlock();

        public PinTileBackControl()
        {
            Width = 336;
            Height = 336;
            Content = title;
        }

        public string Title
        {
            get { return title.Text; }
            set { title.Text = value; }
        }
    }

    /// <summary>
    /// The picture of the video hub's history entry (and of the app tile's back): the video's
    /// picture, marked as a movie or an episode.
    /// </summary>
    public class PinTileMusicHubControl : UserControl
    {
        public PinTileMusicHubControl()
        {
            Width = 336;
            Height = 336;
            Content = new Image();
        }

        public BitmapImage Image
        {
            get { return ((Image)Content).Source as BitmapImage; }
            set { ((Image)Content).Source = value; }
        }

        public bool IsMovie { get; set; }
    }
}
