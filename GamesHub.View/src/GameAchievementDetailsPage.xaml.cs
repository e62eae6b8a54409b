/*
 * Code-behind for an achievement details page: once the base page reports its view model active,
 * the avatar control is marked ready, and on Loaded the page enters its PageEnterState visual
 * state.
 */
using Microsoft.Phone.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Toolkit.Performance;
using GamesHub.ViewModel;

namespace GamesHub.View
{
    public partial class GameAchievementDetailsPage : PageBase
    {
        public GameAchievementDetailsPage()
            : base(false, false)
        {
            InitializeComponent();
            this.NeedToSaveViewModel = true;
        }

        protected override void OnViewmodelBaseActivated()
        {
            Avatar.ViewModelReady = true;
        }

        private void PageBase_Loaded(object sender, RoutedEventArgs e)
        {
            // Passing false jumps straight to the state without transition animations.
            VisualStateManager.GoToState(this, PageEnterState.Name, false);
        }
    }
}
