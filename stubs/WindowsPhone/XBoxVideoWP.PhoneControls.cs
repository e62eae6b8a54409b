// Stands in for the Windows Phone platform's and phone toolkit's Microsoft.Phone.Controls as
// XBoxVideo's pages use them beyond GamesHub's (LongListSelector.ScrollTo, which realizes the item
// scrolled to, ListPicker, LongListMultiSelector, CustomMessageBox): a long list selects nothing on
// its own; a custom message
// box prints its text and is answered on the UI thread with the button WP_MESSAGEBOX_ANSWER names
// (1: right; left otherwise or when unset); nothing is drawn.
namespace Microsoft.Phone.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    /// <summary>Scrolling a long list: the item (or header) scrolled to must be in it, and comes into view
    /// (ItemRealized). Nothing is selected on its own.</summary>
    public partial class LongListSelector
    {
        public event EventHandler<ItemRealizationEventArgs> ItemRealized;

        public void ScrollTo(object item)
        {
            if (item != this.ListHeader && !this.Items.Contains(item))
            {
                throw new ArgumentException("The item is not in the list.", "item");
            }

            if (this.ItemRealized != null)
            {
                this.ItemRealized(this, new ItemRealizationEventArgs(new ContentPresenter { Content = item }, item == this.ListHeader ? LongListSelectorItemKind.ListHeader : LongListSelectorItemKind.Item));
            }
        }

        internal override void OnItemsChanged()
        {
            if (this.SelectedItem != null && !this.Items.Contains(this.SelectedItem))
            {
                this.SelectedItem = null;
            }
        }
    }

    public enum LongListSelectorItemKind
    {
        Item = 0,
        GroupHeader = 1,
        GroupFooter = 2,
        ListHeader = 3,
        ListFooter = 4,
    }

    public class ItemRealizationEventArgs : EventArgs
    {
        public ItemRealizationEventArgs(ContentPresenter container, LongListSelectorItemKind itemKind)
        {
            this.Container = container;
            this.ItemKind = itemKind;
        }

        public ContentPresenter Container { get; private set; }

        public LongListSelectorItemKind ItemKind { get; private set; }
    }

    public class ListPicker : Selector
    {
        public object Header { get; set; }
    }

    public enum CustomMessageBoxResult
    {
        LeftButton = 0,
        RightButton = 1,
        None = 2,
    }

    public class DismissedEventArgs : EventArgs
    {
        public DismissedEventArgs(CustomMessageBoxResult result)
        {
            this.Result = result;
        }

        public CustomMessageBoxResult Result { get; private set; }
    }

    public class DismissingEventArgs : System.ComponentModel.CancelEventArgs
    {
        public DismissingEventArgs(CustomMessageBoxResult result)
        {
            this.Result = result;
        }

        public CustomMessageBoxResult Result { get; private set; }
    }

    /// <summary>
    /// The toolkit's message box with two buttons: Show prints caption and message, and the box is
    /// dismissed on the UI thread with the button WP_MESSAGEBOX_ANSWER names.
    /// </summary>
    public class CustomMessageBox : ContentControl
    {
        private bool isOpen;

        public event EventHandler<DismissingEventArgs> Dismissing;

        public event EventHandler<DismissedEventArgs> Dismissed;

        public string Caption { get; set; }

        public string Message { get; set; }

        public object LeftButtonContent { get; set; }

        public object RightButtonContent { get; set; }

        public bool IsFullScreen { get; set; }

        public void Show()
        {
            Console.WriteLine("CustomMessageBox: {0}: {1} [{2}] [{3}]", this.Caption, this.Message, this.LeftButtonContent, this.RightButtonContent);
            this.isOpen = true;
            CustomMessageBoxResult result = WindowsPhone.MessageBoxAnswer.Button(0) == 1 ? CustomMessageBoxResult.RightButton : CustomMessageBoxResult.LeftButton;
            this.Dispatcher.BeginInvoke(() => this.Close(result));
        }

        public void Dismiss()
        {
            this.Close(CustomMessageBoxResult.None);
        }

        private void Close(CustomMessageBoxResult result)
        {
            if (!this.isOpen)
            {
                return;
            }

            if (this.Dismissing != null)
            {
                DismissingEventArgs dismissing = new DismissingEventArgs(result);
                this.Dismissing(this, dismissing);
                if (dismissing.Cancel)
                {
                    return;
                }
            }

            this.isOpen = false;
            if (this.Dismissed != null)
            {
                this.Dismissed(this, new DismissedEventArgs(result));
            }
        }
    }
}

namespace Microsoft.Phone.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    /// <summary>The toolkit's list with a selection mode: turning it off clears the selection.</summary>
    public class LongListMultiSelector : ItemsControl
    {
        public static readonly DependencyProperty IsSelectionEnabledProperty =
            DependencyProperty.Register("IsSelectionEnabled", typeof(bool), typeof(LongListMultiSelector), new PropertyMetadata(false));

        private readonly List<object> selectedItems = new List<object>();

        public event SelectionChangedEventHandler SelectionChanged;

        public event DependencyPropertyChangedEventHandler IsSelectionEnabledChanged;

        public bool IsSelectionEnabled
        {
            get { return (bool)this.GetValue(IsSelectionEnabledProperty); }
            set { this.SetValue(IsSelectionEnabledProperty, value); }
        }

        /// <summary>Gets or sets a value that turns the selection mode on (or off, clearing the selection) whatever is selected.</summary>
        public bool EnforceIsSelectionEnabled
        {
            get
            {
                return this.IsSelectionEnabled;
            }

            set
            {
                if (!value)
                {
                    this.ClearSelection();
                }

                this.IsSelectionEnabled = value;
            }
        }

        public IList SelectedItems
        {
            get { return this.selectedItems; }
        }

        public object ListHeader { get; set; }

        internal override void OnValueChanged(DependencyProperty dp, object oldValue, object newValue)
        {
            base.OnValueChanged(dp, oldValue, newValue);
            if (dp == IsSelectionEnabledProperty && !object.Equals(oldValue, newValue))
            {
                if (!(bool)newValue)
                {
                    this.ClearSelection();
                }

                if (this.IsSelectionEnabledChanged != null)
                {
                    this.IsSelectionEnabledChanged(this, new DependencyPropertyChangedEventArgs(dp, oldValue, newValue));
                }
            }
        }

        private void ClearSelection()
        {
            if (this.selectedItems.Count == 0)
            {
                return;
            }

            ArrayList removed = new ArrayList(this.selectedItems);
            this.selectedItems.Clear();
            if (this.SelectionChanged != null)
            {
                this.SelectionChanged(this, new SelectionChangedEventArgs(removed, new ArrayList()) { OriginalSource = this });
            }
        }
    }
}

namespace Microsoft.Phone.Controls
{
    /// <summary>The frame's full-screen mode (the system tray and app bar area given to the page).</summary>
    public partial class PhoneApplicationFrame
    {
        public bool FullScreen { get; set; }
    }
}

namespace System.Windows.Controls
{
    using System.Windows;

    /// <summary>The container an item is shown in (a long list hands it over as it realizes the item).</summary>
    public class ContentPresenter : FrameworkElement
    {
        public object Content { get; set; }
    }
}
