namespace GamesHub.Contracts
{
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// Shows message boxes one at a time, by priority.
    /// </summary>
    public interface IMessageBoxManager
    {
        /// <summary>Shows a message box with one button.</summary>
        /// <param name="message">The message.</param>
        /// <param name="title">The title.</param>
        /// <param name="okText">The button text.</param>
        /// <param name="priority">The priority.</param>
        /// <returns>True once closed; false when it was not shown.</returns>
        Task<bool> Show(string message, string title, string okText, MessageBoxPriority priority = MessageBoxPriority.Default);

        /// <summary>Shows a message box with two buttons.</summary>
        /// <param name="message">The message.</param>
        /// <param name="title">The title.</param>
        /// <param name="okText">The first button text.</param>
        /// <param name="cancelText">The second button text.</param>
        /// <param name="priority">The priority.</param>
        /// <returns>True when the first button was chosen.</returns>
        Task<bool> Show(string message, string title, string okText, string cancelText, MessageBoxPriority priority = MessageBoxPriority.Default);

        /// <summary>Runs the action for an adult account, or tells a child account that it may not.</summary>
        /// <param name="nonChildAction">The action.</param>
        /// <param name="messageTitle">The title shown to a child account.</param>
        /// <param name="message">The message shown to a child account.</param>
        /// <param name="additionalChildTest">A further test that the account counts as a child.</param>
        /// <returns>True when the action ran.</returns>
        Task<bool> ShowForChildAccount(Action nonChildAction, string messageTitle, string message, Func<bool> additionalChildTest = null);

        /// <summary>Tells the user that there is no network.</summary>
        /// <returns>True once closed.</returns>
        Task<bool> ShowNetworkNotAvailable();
    }
}
