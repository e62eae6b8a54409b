/*
 * Shows flyout content built by a factory; Clear empties it, and touching the mask closes the
 * flyout through the shell.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;

using Toolkit.Common;

namespace Toolkit
{
    public partial class FlyoutHost : UserControl
    {
        public FlyoutHost()
        {
            InitializeComponent();
        }

        #region FlyoutContentFactory
        Func<UserControl> contentFactory;
        public Func<UserControl> ContentFactory
        {
            get
            {
                return contentFactory;
            }
            set
            {
                contentFactory = value;
                // A null factory leaves the current content shown; a non-null one is called once,
                // right away.
                if (contentFactory != null)
                    FlyoutContainer.Content = contentFactory();
            }
        }
        #endregion FlyoutContentFactory

        public void Clear()
        {
            FlyoutContainer.ContentTemplate = null;
            FlyoutContainer.Content = null;
        }

        private void MaskGrid_ManipulationStarted_1(object sender, ManipulationStartedEventArgs e)
        {
            // Closes as soon as any manipulation on the mask starts.
            Container.Instance.Shell().CloseFlyout();
        }
    }
}
