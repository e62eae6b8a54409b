namespace GamesHub.View
{
    using System;
    using Microsoft.Phone.Shell;

    /// <summary>
    /// Subclasses the menu item class and is added to MenuItems; it records Click twice
    /// so PerformClick works.
    /// </summary>
    public class GamesHubApplicationBarMenuItem : ApplicationBarMenuItem, IGamesHubApplicationBarMenuItem
    {
        public event EventHandler Click
        {
            add
            {
                base.Click += value;
                this.ClickHandler += value;
            }

            remove
            {
                base.Click -= value;
                this.ClickHandler -= value;
            }
        }

        private event EventHandler ClickHandler;

        public string Name { get; set; }

        /// <summary>
        /// Raises handlers with null event args, as a tap from code would.
        /// </summary>
        public void PerformClick()
        {
            if (this.ClickHandler != null)
            {
                this.ClickHandler(this, null);
            }
        }
    }
}
