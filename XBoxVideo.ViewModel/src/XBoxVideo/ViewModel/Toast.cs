/*
 * Holds the text of a toast message, two flags and the actions attached to it. Only Message raises
 * a change notice; the constructor starts Actions as an empty list so callers can add to it at
 * once.
 */
using System;
using System.Collections.Generic;
using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    public class Toast : ResultItem
    {
        string message;

        /// <summary>
        /// A public delegate field rather than an event; nothing in this class invokes it.
        /// </summary>
        public EventHandler ToastMessageVisibilityChanged;

        public String Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
                RaisePropertyChanged( "Message");
            }
        }

        public bool IsClosableOnlyOnAction
        {
            get;
            set;
        }

        public bool IsErrorMessage
        {
            get;
            set;
        }

        public List<Action> Actions
        {
            get;
            set;
        }

        public Toast()
            : base()
        {
            Actions = new List<Action>();
        }
    }
}
