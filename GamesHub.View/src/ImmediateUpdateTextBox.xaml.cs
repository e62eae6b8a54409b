namespace GamesHub.View
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using DependObj = System.Windows.DependencyObject;

    /// <summary>
    /// K.I.S.S. textbox that remedies the problem of binding to a text property
    /// and having the bettings update as the text changes instead of when the textbox
    /// is deactivated.
    /// </summary>
    public partial class ImmediateUpdateTextBox : UserControl
    {
        /// <summary>
        /// The name of this control in the view
        /// </summary>
        private const string ComponentName = "ImmediateUpdateTextBox";

        /// <summary>
        /// The dependency property backing the EnterTextCommand.
        /// </summary>
        private static readonly DependencyProperty EnterPressedCommandProperty =
            DependencyProperty.Register(
            "EnterPressedCommand",
            typeof(ICommand),
            typeof(ImmediateUpdateTextBox),
            new PropertyMetadata(null, (d, e) => ((ImmediateUpdateTextBox)d).Configure()));

        /// <summary>
        /// The dependency property backing the IsFocused property.
        /// </summary>
        private static readonly DependencyProperty IsFocusedProperty =
            DependencyProperty.Register(
            "IsFocused",
            typeof(bool),
            typeof(ImmediateUpdateTextBox),
            new PropertyMetadata(false, (d, e) => ((ImmediateUpdateTextBox)d).FocusChanged(e)));

        /// <summary>
        /// The dependency property backing the InputScope.
        /// </summary>
        private static readonly DependencyProperty InputScopeProperty =
            DependencyProperty.Register(
            "InputScope",
            typeof(System.Windows.Input.InputScope),
            typeof(ImmediateUpdateTextBox),
            new PropertyMetadata(null, (d, e) => ((ImmediateUpdateTextBox)d).Configure()));

        /// <summary>
        /// The dependency property backing the TextBoxStyle.
        /// </summary>
        private static readonly DependencyProperty TextBoxStyleProperty =
            DependencyProperty.Register(
            "TextBoxStyle",
            typeof(Style),
            typeof(ImmediateUpdateTextBox),
            new PropertyMetadata(null, (d, e) => ((ImmediateUpdateTextBox)d).Configure()));

        /// <summary>
        /// The dependency property backing the Text.
        /// </summary>
        private static readonly DependencyProperty TextProperty =
            DependencyProperty.Register(
            "Text",
            typeof(string),
            typeof(ImmediateUpdateTextBox),
            new PropertyMetadata(string.Empty, (d, e) => ((ImmediateUpdateTextBox)d).Configure()));

        /// <summary>
        /// The dependency property for the max length of the text.
        /// </summary>
        private static readonly DependencyProperty MaxLengthProperty =
            DependencyProperty.Register(
            "MaxLength",
            typeof(int),
            typeof(ImmediateUpdateTextBox),
            new PropertyMetadata(0, (d, e) => ((ImmediateUpdateTextBox)d).Configure()));

        /// <summary>
        /// Initializes a new instance of the ImmediateUpdateTextBox class.
        /// </summary>
        public ImmediateUpdateTextBox()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets a command to execute when the enter key is pressed.
        /// </summary>
        public ICommand EnterPressedCommand
        {
            get { return (ICommand)GetValue(EnterPressedCommandProperty); }
            set { this.SetValue(EnterPressedCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets a values indicating whether or not the text box is focused.
        /// </summary>
        public bool IsFocused
        {
            get
            {
                return (bool)this.GetValue(IsFocusedProperty);
            }

            set
            {
                this.SetValue(IsFocusedProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the input scope of the text box.
        /// </summary>
        /// <value>
        /// The input scope.
        /// </value>
        public InputScope InputScope
        {
            get { return (InputScope)GetValue(InputScopeProperty); }
            set { this.SetValue(InputScopeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the style of the textbox in which to customize the visual appearance.
        /// </summary>
        public Style Style
        {
            get
            {
                return (Style)GetValue(TextBoxStyleProperty);
            }

            set
            {
                this.SetValue(TextBoxStyleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the text property of this control which updates the data bindings as the text
        /// changes to remedy the updating problem with databound text controls.
        /// </summary>
        public string Text
        {
            get
            {
                return (string)this.GetValue(TextProperty);
            }

            set
            {
                this.SetValue(TextProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the maximum allowed length of the text.
        /// </summary>
        public int MaxLength
        {
            get { return (int)GetValue(MaxLengthProperty); }
            set { this.SetValue(MaxLengthProperty, value); }
        }

        /// <summary>
        /// Consumes data bindings and reconfigures the in-world textbox to match.
        /// </summary>
        private void Configure()
        {
            // A MaxLength of 0, the default, means no length limit on a TextBox.
            this.ContentTextBox.MaxLength = this.MaxLength;

            // A null InputScope, Text or Style leaves the inner box's previous value in place
            // rather than clearing it.
            if (this.InputScope != null)
            {
                this.ContentTextBox.InputScope = this.InputScope;
            }

            if (this.Text != null)
            {
                this.ContentTextBox.Text = this.Text;
            }

            // Style is stored in TextBoxStyleProperty, whose callback calls Configure, so a new
            // Style reaches the inner box at once; it does not apply to this control itself.
            if (this.Style != null)
            {
                this.ContentTextBox.Style = this.Style;
            }

            // The Binding set on this control's Text is reapplied to the inner TextBox's Text, so
            // the inner box reads and writes the source directly; each Configure call replaces
            // that binding.
            var binding = this.GetBindingExpression(TextProperty);
            if (binding != null)
            {
                this.ContentTextBox.SetBinding(TextBox.TextProperty, binding.ParentBinding);
            }
        }

        /// <summary>
        /// Consumes data binding and changes the focs status of the text box.
        /// </summary>
        /// <param name="e">The event arguements</param>
        private void FocusChanged(DependencyPropertyChangedEventArgs e)
        {
            bool oldValue, newValue;
            // Both values arrive as boxed bools whose strings parse back as True or False; the
            // change is acted on only when both parse and they differ.
            if (bool.TryParse(e.OldValue.ToString(), out oldValue) &&
                bool.TryParse(e.NewValue.ToString(), out newValue))
            {
                if (newValue != oldValue)
                {
                    if (newValue)
                    {
                        this.ContentTextBox.Focus();
                    }
                    else
                    {
                        // Focus leaves the box by moving to the nearest Page ancestor; with no
                        // Page above it, nothing happens and the box keeps focus.
                        var parentControl = this.GetParentControl();
                        if (parentControl != null)
                        {
                            parentControl.Focus();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the parent control.
        /// </summary>
        /// <returns>The page that contains this control, or null if there is none.</returns>
        private Page GetParentControl()
        {
            DependObj parent = this.Parent;
            // The immediate parent may itself be the Page, in which case the loop is skipped.
            Page returnValue = parent as Page;

            FrameworkElement lastParent = parent as FrameworkElement;

            // Walks the logical Parent chain and stops at the first Page or at a parent that is
            // null or not a FrameworkElement.
            while (lastParent != null && returnValue == null)
            {
                parent = lastParent.Parent;
                returnValue = parent as Page;
                if (returnValue != null)
                {
                    break;
                }

                lastParent = parent as FrameworkElement;
            }

            return returnValue;
        }

        /// <summary>
        /// Is hit whenever the enter key is pressed.
        /// </summary>
        /// <param name="sender">The text box.</param>
        /// <param name="e">Data packaged with the event.</param>
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Enter key is handled. The command receives the inner box's own text, and
            // nothing runs when CanExecute returns false.
            if (e != null && e.Key == Key.Enter && this.EnterPressedCommand != null)
            {
                if (this.EnterPressedCommand.CanExecute(this.ContentTextBox.Text))
                {
                    this.EnterPressedCommand.Execute(this.ContentTextBox.Text);
                }
            }
        }

        /// <summary>
        /// Focuses on the UI control when it is loaded.
        /// </summary>
        /// <param name="sender">The text control.</param>
        /// <param name="e">Arguments packaged with the event.</param>
        private void TextBox_Loaded(object sender, RoutedEventArgs e)
        {
            // A focus request made before the box is in the visual tree does not take, so the
            // current IsFocused value is reapplied on Loaded.
            if (this.IsFocused)
            {
                this.ContentTextBox.Focus();
            }
        }
        
        /// <summary>
        /// Synch the binding source if a data binding exists.
        /// </summary>
        /// <param name="sender">The textbox whose text has been changed.</param>
        /// <param name="e">Data packaged with the event.</param>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The inner TextBox updates its source only on losing focus by default; pushing on
            // every TextChanged makes the source follow each keystroke. This has effect only once
            // Configure has copied a binding onto the inner box.
            var binding = this.ContentTextBox.GetBindingExpression(TextBox.TextProperty);
            if (binding != null)
            {
                binding.UpdateSource();
            }
        }
    }
}
