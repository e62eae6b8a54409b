// The first page of the Toolkit tests' frames (TestPage.xaml beside it).
namespace TestHost
{
    using System;
    using System.Windows;
    using Microsoft.Phone.Controls;
    using Toolkit.Common;

    internal static partial class Phone
    {
        /// <summary>
        /// Builds a relative component URI of the form "/&lt;assembly
        /// name&gt;;component/TestPage.xaml" from the assembly this class compiles into, so it
        /// points at the XAML in whichever test project includes this file; the constructor loads
        /// its markup from it.
        /// </summary>
        public static readonly Uri FirstPage = new Uri("/" + typeof(Phone).Assembly.GetName().Name + ";component/TestPage.xaml", UriKind.Relative);
    }

    /// <summary>
    /// The first page: a page that keeps its context, as the app's page base does.
    /// </summary>
    public class TestPage : PhoneApplicationPage, IApplicationPage
    {
        /// <summary>
        /// Starts as PageContext.Empty, so Context is never null on a page no test has given a
        /// context, such as the one a restore finds nothing for.
        /// </summary>
        private IApplicationPageContext context = PageContext.Empty;

        public TestPage()
        {
            Application.LoadComponent(this, Phone.FirstPage);
        }

        public bool NeedToSaveViewModel => false;

        public bool AllowMultipleInstances => true;

        /// <summary>
        /// False here is what the persistence test leans on when it expects a second restore under
        /// the same key to give no view model.
        /// </summary>
        public bool Persistent => false;

        public bool RemoveFromNavigationStack => false;

        public IApplicationPageContext Context
        {
            get { return this.context; }
            set { this.context = value; }
        }

        public bool IsAppBarVisible => false;

        public bool IsUtilityBarVisible => true;

        public bool IsNavigateBackButtonVisible => true;

        public bool IsSystemTrayVisible => true;

        public bool IsAppBarMinimizable => false;

        public bool HandleWebViewObscured => false;

        /// <summary>
        /// Both navigation hooks do nothing, so a navigation runs none of the page's own code.
        /// </summary>
        public void PageNavigatedFrom(ShellNavigationEventArgs navigationArgs)
        {
        }

        public void PageNavigatedTo(ShellNavigationEventArgs navigationArgs)
        {
        }
    }
}
