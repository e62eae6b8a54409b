/*
 * Replays tombstoning in one process. A first "process" saves a page's view model under a key
 * before Deactivated is raised. A second one builds a new lifetime service, shell and manager
 * before Activated(false) is raised, then restores the view model into a new page. The manager
 * must exist before each lifetime event so its Initialize has hooked the service and shell.
 */
namespace Toolkit.Tests
{
    using System.Threading.Tasks;
    using Microsoft.Phone.Shell;
    using Toolkit.Common;
    using Xunit;
    using Container = Toolkit.Common.Container;

    public class PagePersistenceManagerTests
    {
        public PagePersistenceManagerTests()
        {
            Phone.RegisterServices();
        }

        [Fact]
        public async Task ViewModelSavedOnSuspendIsRestoredAfterTombstoning()
        {
            TestPage page = null;
            await Phone.OnUI(() =>
            {
                // The page context wraps the view model, which restore later exposes as
                // DataContext.
                page = new TestPage { Context = new PageContext(new NoteViewModel { Text = "draft" }) };
                var persistence = StartProcess();
                persistence.SavePage(page, "page-1");
            });
            // Raised from the test thread after SavePage has finished on the UI thread.
            PhoneApplicationService.Current.RaiseDeactivated(DeactivationReason.UserAction);

            PagePersistenceManager restarted = null;
            await Phone.OnUI(() => restarted = StartProcess());
            // Raised with false, as after tombstoning, once the restarted manager is initialized.
            PhoneApplicationService.Current.RaiseActivated(false);

            TestPage restoredPage = null;
            await Phone.OnUI(() =>
            {
                restoredPage = new TestPage();
                restarted.RestorePage(restoredPage, "page-1");
            });
            Assert.Equal("draft", Assert.IsType<NoteViewModel>(restoredPage.Context.DataContext).Text);

            // A page that is not persistent is restored once only.
            var again = new TestPage();
            // A second restore of the same key into a non-persistent page gives no view model.
            await Phone.OnUI(() => restarted.RestorePage(again, "page-1"));
            Assert.Null(again.Context.DataContext);
        }

        /// <summary>
        /// What a (re)started app does: a lifetime service, a shell over it, and the persistence
        /// manager attached to the shell.
        /// </summary>
        private static PagePersistenceManager StartProcess()
        {
            // Constructed only so that, as in a fresh process, it becomes
            // PhoneApplicationService.Current.
            new PhoneApplicationService();
            var shell = new Shell(new Components(), new TestApplication());
            Container.Instance.Register<IShell>(() => shell);
            // NoteViewModel is passed as a known type so a page context holding one can be
            // serialized.
            var persistence = new PagePersistenceManager(new[] { typeof(NoteViewModel) });
            persistence.Initialize();
            return persistence;
        }
    }
}
