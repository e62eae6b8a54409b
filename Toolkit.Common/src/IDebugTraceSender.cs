namespace Toolkit.Common
{
    using System.Threading.Tasks;

    /// <summary>
    /// Sends messages to be displayed over a TCP connection by helper IDebugTraceProvider implemenations
    /// </summary>
    public interface IDebugTraceSender
    {
        /// <summary>
        /// Connect to an attached debugger and display messages
        /// </summary>
        /// <param name="address">address of target server</param>
        /// <param name="port">port number</param>
        /// <returns>Task object</returns>
        Task Connect(string address, string port);

        /// <summary>
        /// Send a message to the attached debugger
        /// </summary>
        /// <param name="message">message</param>
        /// <returns>Task object</returns>
        Task SendMessage(string message);
    }
}
