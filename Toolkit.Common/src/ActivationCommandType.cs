namespace Toolkit.Common
{
    /// <summary>
    /// Enumeration of the types of activation commands supported.
    /// </summary>
    public enum ActivationCommandType
    {
        /// <summary>
        /// Invalid type.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// A search query.
        /// </summary>
        Search = 1,

        /// <summary>
        /// A custom protocol invocation.
        /// </summary>
        CustomProtocol = 2
    }

    /// <summary>
    /// Interface for invoking an action to process the given message.
    /// </summary>
    /// <typeparam name="TMessage">
    /// Determines the action to perform based on the message.
    /// </typeparam>
    public interface IActionInvoker<TMessage>
    {
        /// <summary>
        /// Determines the action to be invoked based on the message of type IMessage.
        /// </summary>
        /// <remarks>
        /// This is a handler or translator interface. Performs the action determined
        /// by the message of type IMessage but doesn't return any details.
        /// </remarks>
        void Invoke(TMessage message);
    }
}
