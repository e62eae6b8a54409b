/*
 * Checks that a Shell built on the UI thread refuses dialogs until its first page has loaded, then
 * exposes that page, hosts the dashboard its components supply and tracks whether a dialog covers
 * the page. Setup and visual-tree work run through Phone.OnUI, while HasPageLoaded and the
 * ReadyToShowDialogs event are awaited through Phone.Within.
 */
namespace Toolkit.Tests
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using Microsoft.Phone.Shell;
    using Toolkit.Common;
    using Xunit;
    using Container = Toolkit.Common.Container;

    public class ShellTests
    {
        public ShellTests()
        {
            // xUnit builds a new instance for each test, so the services are registered again
            // before every test.
            Phone.RegisterServices();
        }

        [Fact]
        public async Task FirstPageLoadCompletesHasPageLoadedAndOpensTheShellForDialogs()
        {
            Shell shell = null;
            // The dashboard factory assigns the control it builds here, so the test can later
            // check that the same instance is hosted.
            UserControl supplied = null;
            // TrySetResult in the handler keeps a second ReadyToShowDialogs event from throwing.
            var ready = new TaskCompletionSource<bool>();
            await Phone.OnUI(() =>
            {
                var app = new TestApplication();
                new PhoneApplicationService();
                shell = new Shell(new Components { DashboardFactory = () => supplied = new UserControl(), ShowDashboardOnLaunch = true }, app);
                Container.Instance.Register<IShell>(() => shell);
                shell.ReadyToShowDialogs += (sender, e) => ready.TrySetResult(true);

                // Dialogs are refused until the shell is ready.
                Assert.Throws<NotSupportedException>(() => shell.ShowDialog(new UserControl()));

                // As the app does: the frame becomes the root visual after its first navigation.
                shell.RootFrame.Navigated += (sender, e) => app.RootVisual = shell.RootFrame;
                shell.RootFrame.Navigate(new Uri("/Toolkit.Tests;component/TestPage.xaml", UriKind.Relative));
            });

            Assert.True(await Phone.Within(shell.HasPageLoaded));
            Assert.True(await Phone.Within(ready.Task));
            Assert.IsType<TestPage>(shell.CurrentPage);

            // The components' dashboard is built on the frame, open at launch as they ask.
            await Phone.OnUI(() =>
            {
                // The dashboard is looked for among the children of the frame's first visual
                // child; Single fails if there is none or more than one.
                var dashboard = ((Panel)VisualTreeHelper.GetChild(shell.RootFrame, 0)).Children.OfType<Dashboard>().Single();
                var contentHost = (ContentControl)dashboard.FindName("ContentHost");
                Assert.Same(supplied, contentHost.Content);
                Assert.Equal(Visibility.Visible, contentHost.Visibility);
            });

            await Phone.OnUI(() => shell.ShowDialog(new UserControl()));
            // Read after the awaited ShowDialog call has returned from the UI thread.
            Assert.True(shell.IsPageObscured);
            await Phone.OnUI(() => shell.CloseDialog());
            Assert.False(shell.IsPageObscured);
        }
    }
}
