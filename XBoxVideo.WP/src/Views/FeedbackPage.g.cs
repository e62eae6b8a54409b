#pragma warning disable 1591

namespace XBoxVideo.WP.Views {
    
    
    public partial class FeedbackPage : BrataLio.BaseUI.BaseUserControl {
        
        internal System.Windows.Controls.ScrollViewer ContentScrollViewer;
        
        internal System.Windows.Controls.StackPanel ContentStackPanel;
        
        internal Microsoft.Phone.Controls.ListPicker CategoryListPicker;
        
        internal System.Windows.Controls.TextBox CommentsTextBox;
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/XBoxVideo.WP;component/Views/FeedbackPage.xaml", System.UriKind.Relative));
            this.ContentScrollViewer = ((System.Windows.Controls.ScrollViewer)(this.FindName("ContentScrollViewer")));
            this.ContentStackPanel = ((System.Windows.Controls.StackPanel)(this.FindName("ContentStackPanel")));
            this.CategoryListPicker = ((Microsoft.Phone.Controls.ListPicker)(this.FindName("CategoryListPicker")));
            this.CommentsTextBox = ((System.Windows.Controls.TextBox)(this.FindName("CommentsTextBox")));
        }
    }
}

#pragma warning restore 1591
