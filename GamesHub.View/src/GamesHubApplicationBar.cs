/*
 * Wraps a platform ApplicationBar built in one of two preset styles, fills it with icon buttons
 * and menu items, and keeps their enabled state and the bar's visibility in step with a view
 * model. Each item registered with a property name is evaluated once at setup through its
 * predicate and stored in a dictionary under that name. A single PropertyChanged subscription on
 * the view model then re-runs the matching predicate whenever that property changes. Clicks from
 * items that were given an action all go through one handler, which looks up the action in a
 * second dictionary. Instances come only from the two static factories, which set the view model
 * that the add methods subscribe to, and Cleanup detaches both kinds of subscription.
 */
namespace GamesHub.View
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Media;
    using Microsoft.Phone.Shell;
    using Toolkit.Common;

    public class GamesHubApplicationBar : IGamesHubApplicationBar
    {
        private const string ComponentName = "GamesHubApplicationBar";
        /// <summary>
        /// Opacity for the Default-mode bar. MediumDarkBackground, used for the Minimized bar, lets
        /// more of the page show through.
        /// </summary>
        private const double DarkBackground = 0.99;
        private const double MediumDarkBackground = 0.7;

        /// <summary>
        /// Static, so every bar built by either preset gets the same colours.
        /// </summary>
        private static Color appBarBackgroundColor = Colors.Black;
        private static Color appBarForegroundColor = Colors.White;

        private ApplicationBar currentAppBar;

        /// <summary>
        /// Maps each item that was given a click action to that action. ClickHandler looks up the
        /// sender here, and Cleanup walks the keys to unhook Click.
        /// </summary>
        private Dictionary<IApplicationBarMenuItem, Action> clickedActionDict;
        /// <summary>
        /// Keyed by view-model property name, so each name can drive only one item or the bar
        /// itself. Registering a name twice makes Dictionary.Add throw, and AddIconButton and
        /// AddMenuItem catch that without adding the item.
        /// </summary>
        private Dictionary<string, PropertyContainer> enabledPropertyChangedDict;
        private ViewModelBase viewModel;

        /// <summary>
        /// Keeps the view model's PropertyChanged to at most one subscription of this instance,
        /// however many items register. Cleanup removes the handler only when this is set.
        /// </summary>
        private bool propertyChangedHandlerSet;

        /// <summary>
        /// Only the two dictionaries are created here; currentAppBar and viewModel are filled in by
        /// the factory that calls it.
        /// </summary>
        private GamesHubApplicationBar()
        {
            this.clickedActionDict = new Dictionary<IApplicationBarMenuItem, Action>();
            this.enabledPropertyChangedDict = new Dictionary<string, PropertyContainer>();
        }

        public event AppBarChangeEventHandler AppBarChangedEvent;
        
        /// <summary>
        /// The private setter raises AppBarChangedEvent. The factories assign the field directly,
        /// so building a bar raises no event.
        /// </summary>
        public ApplicationBar CurrentAppBar
        {
            get
            {
                return this.currentAppBar;
            }

            private set
            {
                this.currentAppBar = value;

                if (this.AppBarChangedEvent != null)
                {
                    this.AppBarChangedEvent();
                }
            }
        }

        /// <summary>
        /// Builds a Default-mode bar bound to the view model. When visiblePropertyName is given,
        /// visibleFunc must be supplied, because it is called at once to set the bar's initial
        /// visibility.
        /// </summary>
        public static GamesHubApplicationBar CreateDefaultAppBar(ViewModelBase referenceViewModel, string visiblePropertyName = null, Func<bool> visibleFunc = null)
        {
            if (referenceViewModel == null)
            {
                throw new ArgumentNullException("referenceViewModel");
            }

            var gapp = new GamesHubApplicationBar();
            // Calls the private parameterless overload that builds the platform bar. The view
            // model is set next, before the visibility listener subscribes to it.
            gapp.currentAppBar = GamesHubApplicationBar.CreateDefaultAppBar();
            gapp.viewModel = referenceViewModel;

            if (!string.IsNullOrWhiteSpace(visiblePropertyName))
            {
                gapp.AddAppBarVisibilityListener(visiblePropertyName, visibleFunc);
            }

            return gapp;
        }
        
        /// <summary>
        /// Same construction as CreateDefaultAppBar, but the bar starts in Minimized mode at 0.7
        /// opacity.
        /// </summary>
        public static GamesHubApplicationBar CreateMinimizedAppBar(ViewModelBase referenceViewModel, string visiblePropertyName = null, Func<bool> visibleFunc = null)
        {
            if (referenceViewModel == null)
            {
                throw new ArgumentNullException("referenceViewModel");
            }

            var gapp = new GamesHubApplicationBar();
            gapp.currentAppBar = GamesHubApplicationBar.CreateMinimizedAppBar();
            gapp.viewModel = referenceViewModel;

            if (!string.IsNullOrWhiteSpace(visiblePropertyName))
            {
                gapp.AddAppBarVisibilityListener(visiblePropertyName, visibleFunc);
            }

            return gapp;
        }

        /// <summary>
        /// Detaches the single view-model handler and the Click handler of every item that had an
        /// action; items without an action were never hooked. The platform bar and both
        /// dictionaries are left as they are.
        /// </summary>
        public void Cleanup()
        {
            if (this.propertyChangedHandlerSet)
            {
                this.viewModel.PropertyChanged -= this.EnabledPropertyChangedHandler;
            }

            foreach (var item in this.clickedActionDict.Keys)
            {
                item.Click -= this.ClickHandler;
            }
        }

        /// <summary>
        /// Adds a button whose icon path is /Images/AppBarIcons/ followed by imageFileName. A blank
        /// image name or a missing bar throws before the try. Any failure inside the try, such as
        /// an empty name or text or a property name already registered, is swallowed and the button
        /// is not added.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Don't want to halt the setup process for one button error")]
        public void AddIconButton(string name, string imageFileName, string text, Action clickAction, string enablePropertyName = null, Func<bool> enabledFunc = null)
        {
            if (string.IsNullOrWhiteSpace(imageFileName))
            {
                throw new ArgumentNullException("imageFileName");
            }

            if (this.CurrentAppBar == null)
            {
                throw new ArgumentException("this.CurrentAppBar");
            }

            try
            {
                var button = new GamesHubApplicationBarIconButton();
                // For example, imageFileName "refresh.png" gives the relative URI
                // /Images/AppBarIcons/refresh.png.
                button.IconUri = new Uri("/Images/AppBarIcons/" + imageFileName, UriKind.Relative);

                this.ConfigureAppBarItem(name, text, clickAction, enablePropertyName, enabledFunc, button);

                // The button is added only after configuration succeeds, so an exception in
                // ConfigureAppBarItem leaves the bar's Buttons unchanged.
                this.CurrentAppBar.Buttons.Add(button);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Adds a text-only entry to the bar's menu. The same validation and swallow-on-failure
        /// rules as AddIconButton apply, without the image check.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Don't want to halt the setup process for one item error")]
        public void AddMenuItem(string name, string text, Action clickAction, string enablePropertyName = null, Func<bool> enabledFunc = null)
        {
            if (this.CurrentAppBar == null)
            {
                throw new ArgumentException("this.CurrentAppBar");
            }

            try
            {
                var button = new GamesHubApplicationBarMenuItem();

                this.ConfigureAppBarItem(name, text, clickAction, enablePropertyName, enabledFunc, button);

                this.CurrentAppBar.MenuItems.Add(button);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Adds a menu item named Refresh whose text comes from the app's resource string.
        /// </summary>
        public void AddRefreshMenuItem(Action clickAction, string enablePropertyName = null, Func<bool> enabledFunc = null)
        {
            this.AddMenuItem("Refresh", Resource.Resource.AppBar_RefreshMenuItem, clickAction, enablePropertyName, enabledFunc);
        }
        
        /// <summary>
        /// Preset for a full bar: Default mode, near-opaque at 0.99, visible, with its menu
        /// enabled.
        /// </summary>
        private static ApplicationBar CreateDefaultAppBar()
        {
            return new ApplicationBar
            {
                Mode = ApplicationBarMode.Default,
                Opacity = DarkBackground,
                BackgroundColor = appBarBackgroundColor,
                ForegroundColor = appBarForegroundColor,
                IsVisible = true,
                IsMenuEnabled = true
            };
        }
        
        /// <summary>
        /// Preset for a collapsed bar: Minimized mode at 0.7 opacity, otherwise the same as the
        /// Default preset.
        /// </summary>
        private static ApplicationBar CreateMinimizedAppBar()
        {
            return new ApplicationBar
            {
                Mode = ApplicationBarMode.Minimized,
                Opacity = MediumDarkBackground,
                BackgroundColor = appBarBackgroundColor,
                ForegroundColor = appBarForegroundColor,
                IsVisible = true,
                IsMenuEnabled = true
            };
        }

        /// <summary>
        /// Registers the bar itself under visiblePropertyName, so the shared property handler
        /// toggles IsVisible instead of IsEnabled. The initial visibility comes from calling
        /// visibleFunc immediately.
        /// </summary>
        private void AddAppBarVisibilityListener(string visiblePropertyName, Func<bool> visibleFunc)
        {
            if (!string.IsNullOrWhiteSpace(visiblePropertyName))
            {
                this.CurrentAppBar.IsVisible = visibleFunc();

                // Item holds the ApplicationBar, which EnabledPropertyChangedHandler recognises
                // through its IApplicationBar type.
                this.enabledPropertyChangedDict.Add(
                    visiblePropertyName,
                    new PropertyContainer
                    {
                        EnabledFunc = visibleFunc,
                        Item = this.currentAppBar
                    });

                if (!this.propertyChangedHandlerSet)
                {
                    this.viewModel.PropertyChanged += this.EnabledPropertyChangedHandler;

                    this.propertyChangedHandlerSet = true;
                }
            }
            else
            {
                this.currentAppBar.IsVisible = true;
            }
        }

        /// <summary>
        /// Shared setup for buttons and menu items: it validates name and text, sets the initial
        /// enabled state, and wires the click. The click step runs last, so an item without an
        /// action starts disabled even if its predicate returned true. A later change of its
        /// property still re-runs the predicate and can enable it.
        /// </summary>
        private void ConfigureAppBarItem(string name, string text, Action clickAction, string enablePropertyName, Func<bool> enabledFunc, IGamesHubApplicationBarMenuItem newItem)
        {
            // An empty name or text throws ArgumentNullException, which the public add methods
            // catch, so callers see no error. Whitespace-only values pass this check.
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            if (string.IsNullOrEmpty(text))
            {
                throw new ArgumentNullException("text");
            }

            newItem.Name = name;
            newItem.Text = text;

            if (!string.IsNullOrWhiteSpace(enablePropertyName))
            {
                // enabledFunc must be non-null whenever enablePropertyName is given. A null func
                // throws here, before anything is registered, and the caller's catch drops the
                // item.
                newItem.IsEnabled = enabledFunc();

                this.enabledPropertyChangedDict.Add(
                    enablePropertyName,
                    new PropertyContainer
                    {
                        EnabledFunc = enabledFunc,
                        Item = newItem
                    });

                if (!this.propertyChangedHandlerSet)
                {
                    this.viewModel.PropertyChanged += this.EnabledPropertyChangedHandler;

                    this.propertyChangedHandlerSet = true;
                }
            }
            else
            {
                newItem.IsEnabled = true;
            }

            if (clickAction != null)
            {
                // Subscribes through the item's own Click, which also records the handler so
                // PerformClick can invoke it.
                newItem.Click += this.ClickHandler;

                this.clickedActionDict.Add(newItem, clickAction);
            }
            else
            {
                newItem.IsEnabled = false;
            }
        }

        /// <summary>
        /// Runs for every view-model property change, but only names in the dictionary act. An
        /// entry is tried first as a menu item, which covers icon buttons because both item types
        /// implement IApplicationBarMenuItem, and otherwise as the bar, whose visibility is set
        /// from the predicate.
        /// </summary>
        private void EnabledPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (this.enabledPropertyChangedDict.ContainsKey(e.PropertyName))
            {
                var menuItem = this.enabledPropertyChangedDict[e.PropertyName].Item as IApplicationBarMenuItem;
                if (menuItem != null)
                {
                    menuItem.IsEnabled = this.enabledPropertyChangedDict[e.PropertyName].EnabledFunc();
                }
                else
                {
                    var appBar = this.enabledPropertyChangedDict[e.PropertyName].Item as IApplicationBar;
                    if (appBar != null)
                    {
                        appBar.IsVisible = this.enabledPropertyChangedDict[e.PropertyName].EnabledFunc();
                    }
                }
            }
        }

        /// <summary>
        /// Only items registered with an action are in the dictionary; any other sender is ignored.
        /// </summary>
        private void ClickHandler(object sender, EventArgs e)
        {
            var menuItem = sender as IApplicationBarMenuItem;
            if (menuItem != null && this.clickedActionDict.ContainsKey(menuItem))
            {
                this.clickedActionDict[menuItem]();
            }
        }

        /// <summary>
        /// Pairs a registered item (a menu item, an icon button or the ApplicationBar itself) with
        /// the predicate that decides its enabled state or visibility.
        /// </summary>
        private class PropertyContainer
        {
            public object Item { get; set; }

            public Func<bool> EnabledFunc { get; set; }
        }
    }
}
