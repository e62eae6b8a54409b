/*
 * Code-behind for the find-a-friend page: after loading its XAML, the constructor sets the title
 * and directions text from localized resources and turns on NeedToSaveViewModel in the base page.
 * It overrides no base member.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

using GamesHub.ViewModel;
using GamesHub.Model.BusinessLogic;
using GamesHub.Resource;
using Toolkit.Common;

namespace GamesHub.View
{
    public partial class FindAFriendPage : PageBase
    {
        /// <summary>
        /// Component's name, used in logs
        /// </summary>
        private const string ComponentName = "FindAFriendPage";

        public FindAFriendPage()
            : base(false, false)
        {
            InitializeComponent();
            this.PageTitle.Text = Resource.Resource.FindAFriendPage_Title;
            this.Instructions.Text = Resource.Resource.FindAFriendPage_DirectionsText;
            this.NeedToSaveViewModel = true;
        }
    }
}
