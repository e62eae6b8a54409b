using GamesHub.Contracts;
using GamesHub.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace GamesHub.View
{
    /// <summary>
    /// Only one of each of these templates will exist on this page.  Hence we can 
    /// create them once in XAML and use them over and over instead of creating them
    /// at runtime.
    /// </summary>
    public partial class YouProfilePage
    {
    }
}
