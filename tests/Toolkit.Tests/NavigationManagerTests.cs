namespace Toolkit.Tests
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Microsoft.Phone.Controls;
    using Microsoft.Phone.Shell;
    using Toolkit.Common;
    using Xunit;
    using Container = Toolkit.Common.Container;

    public class NavigationManagerTests
    {
        private readonly SemaphoreSlim navigated = new SemaphoreSlim(0);

        public NavigationManagerTests()
        {
            Phone.RegisterServices();
        }

        [Fact]
        public async Task NavigateHandsEachPageItsViewModelAndBackReturnsToThePreviousPage()
        {
            PhoneApplicationFrame frame = null;
            NavigationManager navigation = null;
            await Phone.OnUI(() =>
            {
                new PhoneApplicationService();
                var shell = new Shell(new NoComponents(), new TestApplication());
                Container.Instance.Register<IShell>(() => shell);
                frame = shell.RootFrame;
                navigation = new NavigationManager(frame, new PagePersistenceManager(new[] { typeof(NoteViewModel) }), false);
                navigation.Initialize();
                frame.Navigated += (sender, e) => this.navigated.Release();
                navigation.Navigate(PageUri("first"), new PageContext(new NoteViewModel { Text = "first" }));
            });
            await this.NextNavigation();
            var first = Assert.IsType<TestPage>(frame.Content);
            Assert.Equal("first", Assert.IsType<NoteViewModel>(first.Context.DataContext).Text);

            await Phone.OnUI(() => navigation.Navigate(PageUri("second"), new PageContext(new NoteViewModel { Text = "second" })));
            await this.NextNavigation();
            var second = Assert.IsType<TestPage>(frame.Content);
            Assert.NotSame(first, second);
            Assert.Equal("second", Assert.IsType<NoteViewModel>(second.Context.DataContext).Text);

            await Phone.OnUI(() => navigation.NavigateBack());
            await this.NextNavigation();
            Assert.Same(first, frame.Content);
            Assert.False(frame.CanGoBack);
        }

        private static Uri PageUri(string name)
        {
            return new Uri("/Toolkit.Tests;component/TestPage.xaml?page=" + name, UriKind.Relative);
        }

        private async Task NextNavigation()
        {
            Assert.True(await this.navigated.WaitAsync(5000));
        }
    }
}
