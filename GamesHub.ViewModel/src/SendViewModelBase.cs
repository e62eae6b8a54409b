/*
 * Shared base for compose-and-send view models that keeps recipients as one semicolon-separated
 * string. Each assignment to Recipients calls the subclass's UpdateIsSendable, which decides
 * IsSendable. The AddRecipient command opens the recipient picker through the conductor. It
 * appends the picked gamer tag unless that tag is already present. Subclasses share the separator
 * constants and the overlay delay.
 */
namespace GamesHub.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Windows.Input;
    using GamesHub.Contracts;
    using Toolkit.Common;

    [DataContract(Namespace = "")]
    public abstract class SendViewModelBase : ViewModelBase
    {
        [SuppressMessage("Microsoft.Security", "CA2105:ArrayFieldsShouldNotBeReadOnly", Justification = "Only used by subclasses we create")]
        protected static readonly string[] RecipientSeparatorArray = new string[] { RecipientSeparatorString };
        
        protected const int OverlayShowDelayInMilliseconds = 900;
        protected const string RecipientSeparatorString = ";";
        /// <summary>
        /// The joiner adds a space after the separator. Splitting on ";" leaves that space at the
        /// front of each entry, which RecipientList trims away.
        /// </summary>
        protected const string RecipientJoinerString = "; ";

        private bool isSendable;
        private bool isUserInputAllowed;
        private string recipients;
        private ICommand addRecipient;

        protected SendViewModelBase()
            : base(false)
        {
        }

        public ICommand AddRecipient
        {
            get
            {
                if (this.addRecipient == null)
                {
                    // The picker receives a callback, and the chosen tag comes back through
                    // AddNewRecipientToList.
                    this.addRecipient = new DelegateCommand(
                        (p) => { Container.Instance.Conductor().NavigateToRecipientList((tag) => AddNewRecipientToList(tag)); }, null);
                }

                return this.addRecipient;
            }
        }

        public bool IsSendable
        {
            get
            {
                return this.isSendable;
            }

            set
            {
                this.SetPropertyValue(ref this.isSendable, value, "IsSendable");
            }
        }

        public bool IsUserInputAllowed
        {
            get
            {
                return this.isUserInputAllowed;
            }

            set
            {
                this.SetPropertyValue(ref this.isUserInputAllowed, value, "IsUserInputAllowed");
            }
        }

        [DataMember]
        public string Recipients
        {
            get
            {
                return this.recipients;
            }

            set
            {
                this.SetPropertyValue(ref this.recipients, value, "Recipients");
                // Runs after the new value is stored, so the subclass sees the updated Recipients
                // on every set.
                this.UpdateIsSendable();
            }
        }

        protected List<string> RecipientList
        {
            get
            {
                // Recipients must be non-null here. Example: "a; b;  ; a" splits to "a", " b", "
                // ", " a". The whitespace-only entry is dropped and the rest are trimmed, giving
                // [a, b, a], so duplicates are kept.
                return new List<string>(this.Recipients.Split(RecipientSeparatorArray, StringSplitOptions.RemoveEmptyEntries).Where(s => !String.IsNullOrWhiteSpace(s)).Select(s => s.Trim()));
            }
        }

        protected abstract void UpdateIsSendable();

        private void AddNewRecipientToList(string newGamerTag)
        {
            if (String.IsNullOrWhiteSpace(newGamerTag))
            {
                return;
            }

            // A null Recipients starts an empty list, because RecipientList cannot split null.
            var recipientList = this.Recipients == null ? new List<string>() : this.RecipientList;
            newGamerTag = newGamerTag.Trim();

            // Uses case-sensitive equality. A duplicate tag leaves Recipients untouched, so
            // UpdateIsSendable is not called.
            if (!recipientList.Contains(newGamerTag))
            {
                recipientList.Add(newGamerTag);
                // Example: Recipients "a; " plus "b" gives list [a, b] and the string "a; b; ".
                // The result always ends with the joiner.
                this.Recipients = String.Join(RecipientJoinerString, recipientList) + RecipientJoinerString;
            }
        }
    }
}
