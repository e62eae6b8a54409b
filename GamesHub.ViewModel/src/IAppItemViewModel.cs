/*
 * Describes an app tile to bind: icon, name, subtitle, launch command and one contextual auxiliary
 * command.
 */
using System.Windows.Input;
using System.Windows.Media.Imaging;


namespace GamesHub.ViewModel
{
    public interface IAppItemViewModel
    {
        BitmapImage Icon{ get; }

        ICommand LaunchApp { get; }

        string Name { get; }

        string SubTitle { get; }

         AuxiliaryCommand ContextualCommand { get; }
    }
}
