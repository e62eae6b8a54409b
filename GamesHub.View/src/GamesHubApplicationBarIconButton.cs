/*
 * Extends the platform icon button so its click handlers can be invoked from code. Click forwards
 * each subscription both to the base event and to a private copy, and PerformClick raises that
 * copy with null event args.
 */
namespace GamesHub.View
{
    using System;
    using Microsoft.Phone.Shell;

    public class GamesHubApplicationBarIconButton : ApplicationBarIconButton, IGamesHubApplicationBarMenuItem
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

        public void PerformClick()
        {
            if (this.ClickHandler != null)
            {
                this.ClickHandler(this, null);
            }
        }
    }
}
