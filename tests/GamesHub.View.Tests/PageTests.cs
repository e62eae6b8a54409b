/*
 * Checks that each page the app can open gets the right view model, and that its markup fits that
 * view model. Phone.OpenLoaded performs a navigation and waits until the page's view model is
 * inactive or no longer loading, so empty-data paths such as leaving the page have already run.
 * AssertMeets then checks the page's DataContext type and its named elements. It also walks each
 * binding path on elements that share the page's DataContext and checks every step against the
 * view model type's public properties. Elements and Properties supply the visual tree and the
 * dependency properties that walk reads.
 */
namespace GamesHub.View.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;
    using GamesHub.Contracts;
    using GamesHub.Shell;
    using GamesHub.ViewModel;
    using Xunit;

    /// <summary>
    /// One test that covers all pages, so the app is started once and each navigation runs from the
    /// page left by the previous one.
    /// </summary>
    public class PageTests
    {
        /// <summary>
        /// Opens the main page and then every page the Conductor leads to (and a profile deep link),
        /// each with the view model it hands over, and checks that the page's named elements exist
        /// and that each of its bindings names a member of that view model; then the Kids Corner page.
        /// </summary>
        [Fact]
        public async Task EachPageOpensWithItsViewModelAndItsElementsMeetIt()
        {
            await Phone.Start();
            PageBase main = null;
            await Phone.OnUI(() => main = Assert.IsType<MainPage>(App.RootFrame.Content));
            // The main page is checked first, as shown after Phone.Start, without any navigation.
            await Phone.OnUI(() => AssertMeets(main, typeof(MainViewModel)));

            var game = new GameInfo { Id = 7, Name = "Game", ImageUrl = string.Empty };
            // Each case holds a Conductor call, the page type it must open, and the view model
            // type that page must carry.
            var cases = new List<Tuple<Action<IConductor>, Type, Type>>
            {
                Case(c => c.NavigateToSettings(), typeof(SettingsPage), typeof(SettingsPageViewModel)),
                Case(c => c.NavigateToProfile(), typeof(ProfilePage), typeof(ProfilePageViewModel)),
                Case(c => c.NavigateToYouProfilePage("friend"), typeof(YouProfilePage), typeof(YouProfilePageViewModel)),
                Case(c => c.NavigateToBiographyDetails("friend"), typeof(BiographyPage), typeof(BiographyPageViewModel)),
                Case(c => c.NavigateToEditBiography(), typeof(EditBiographyPage), typeof(EditBiographyPageViewModel)),
                Case(c => c.NavigateToFriendsSummaryMessages(), typeof(FriendsSummaryPage), typeof(FriendsSummaryPageViewModel)),
                Case(c => c.NavigateToFindAFriend(), typeof(FindAFriendPage), typeof(FindAFriendPageViewModel)),
                // The seed's first message (the server numbers them from 1000): an unknown one makes the page leave itself.
                Case(c => c.NavigateToMessageDetail(new MessageSummary { MessageId = 1000, SenderGamertag = "Coral Queen", Subject = "hi" }), typeof(MessageDetailPage), typeof(MessageDetailViewModel)),
                Case(c => c.NavigateToSendMessage("friend"), typeof(SendMessagePage), typeof(SendMessageViewModel)),
                Case(c => c.NavigateToRecipientList(tag => { }), typeof(RecipientListPage), typeof(RecipientListViewModel)),
                Case(c => c.NavigateToGameAchivements(game), typeof(GameAchievementsPage), typeof(GameAchievementsPageViewModel)),
                Case(c => c.NavigateToAchivementDetails(new Achievement { Name = "First", GameTitle = "Game" }, string.Empty, false), typeof(GameAchievementDetailsPage), typeof(ExtendedGameAchievementsViewModel)),
                Case(c => c.NavigateToCompareAchievements(game, "friend", "http://images/friend.png"), typeof(CompareGameAchievementsPage), typeof(CompareGameAchievementsPageViewModel)),
                Case(c => c.NavigateToGameInvitationDetails(new InvitationNotification { Id = "1", From = new NotificationSender { GamerTag = "friend" } }), typeof(GameInvitationDetailsPage), typeof(GameInvitationDetailsPageViewModel)),
                Case(c => c.NavigateToTOUPage(), typeof(TOUPage), typeof(TOUPageViewModel)),
            };

            foreach (var item in cases)
            {
                // The navigation runs against the shared Phone.Conductor, so each case opens its
                // page the way the app does.
                PageBase page = await Phone.OpenLoaded(() => item.Item1(Phone.Conductor));
                await Phone.OnUI(() =>
                {
                    Assert.IsType(item.Item2, page);
                    AssertMeets(page, item.Item3);
                });
            }

            // A deep link hands its view model over through the Conductor as a new navigation.
            var mapped = new ProfilePageViewModel(0);
            PageBase linked = await Phone.OpenLoaded(() =>
            {
                // The view model is set before Navigate, so it is already in place when the page
                // opens. Assert.Same below requires that exact object, not a new one.
                Phone.Conductor.MappedUriDataContext = mapped;
                App.RootFrame.Navigate(PageUri.Profile);
            });
            await Phone.OnUI(() => Assert.Same(mapped, linked.DataContext));

            // The Kids Corner page has no view model; it shows its own texts.
            PageBase kids = await Phone.OpenLoaded(() => App.RootFrame.Navigate(PageUri.KidsCornerError));
            await Phone.OnUI(() =>
            {
                Assert.Equal(Resource.Resource.KidsCornerErrorPage_Text, ((TextBlock)kids.FindName("ErrorExplanation")).Text);
                Assert.Equal(Resource.Resource.KidsCornerErrorPage_ButtonText, ((Button)kids.FindName("CloseAppButton")).Content);
                // ErrorTitle is a panel whose first visual child holds the title text; the cast
                // fails if that child is not a TextBlock.
                Assert.Equal(Resource.Resource.KidsCornerErrorPage_Title, ((TextBlock)VisualTreeHelper.GetChild((Panel)kids.FindName("ErrorTitle"), 0)).Text);
            });
        }

        private static Tuple<Action<IConductor>, Type, Type> Case(Action<IConductor> navigate, Type page, Type viewModel)
        {
            // Gives the case list short entries while keeping the tuple's three types.
            return Tuple.Create(navigate, page, viewModel);
        }

        private static void AssertMeets(PageBase page, Type viewModelType)
        {
            Assert.IsType(viewModelType, page.DataContext);
            // Instance, non-public, internal fields declared by the page class itself are the
            // fields generated for named XAML elements. A null value means the page never found
            // that element.
            foreach (FieldInfo field in page.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => f.IsAssembly))
            {
                Assert.True(field.GetValue(page) != null, page.GetType().Name + " has no element " + field.Name);
            }

            // A list's items bind to their own item, not to the page's view model.
            foreach (FrameworkElement element in Elements(page).Where(e => e.DataContext == page.DataContext))
            {
                foreach (DependencyProperty property in Properties(element.GetType()))
                {
                    BindingExpression binding = element.GetBindingExpression(property);
                    // Bindings with an ElementName read another element, not the view model, so
                    // their paths are not checked.
                    if (binding == null || binding.ParentBinding.ElementName != null)
                    {
                        continue;
                    }

                    Type type = viewModelType;
                    // Each dotted step is looked up on the type reached so far. For "A.B", A must
                    // be a public property of the view model, and B a public property of A's type.
                    foreach (string part in binding.ParentBinding.Path.Path.Split('.'))
                    {
                        PropertyInfo member = type.GetProperty(part);
                        Assert.True(member != null, page.GetType().Name + " binds " + binding.ParentBinding.Path.Path + ", which " + viewModelType.Name + " lacks");
                        type = member.PropertyType;
                    }
                }
            }
        }

        private static IEnumerable<FrameworkElement> Elements(DependencyObject parent)
        {
            // Depth-first, parent before children. It descends through every child, including
            // those that are not FrameworkElements, so elements under them are still yielded.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is FrameworkElement)
                {
                    yield return (FrameworkElement)child;
                }

                foreach (FrameworkElement descendant in Elements(child))
                {
                    yield return descendant;
                }
            }
        }

        private static IEnumerable<DependencyProperty> Properties(Type type)
        {
            // FlattenHierarchy adds the static dependency-property fields declared on base
            // classes. Each is read with a null target because the fields are static.
            return type.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                .Where(f => f.FieldType == typeof(DependencyProperty))
                .Select(f => (DependencyProperty)f.GetValue(null));
        }
    }
}
