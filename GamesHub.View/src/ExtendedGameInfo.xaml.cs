/*
 * A user control whose code-behind only loads its XAML layout.
 */
namespace GamesHub.View
{
    using System.Windows.Controls;

    public partial class ExtendedGameInfo : UserControl
    {
        public ExtendedGameInfo()
        {
            this.InitializeComponent();
        }
    }
}
