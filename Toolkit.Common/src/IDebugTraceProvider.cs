namespace Toolkit.Common
{   
    /// <summary>
    /// Displays messages sent by SharedDebugTrace to an attached debugger
    /// </summary>
    public interface IDebugTraceProvider
    {
        /// <summary>
        /// Display a message to the attached debugger
        /// </summary>
        /// <param name="message">message</param>
        void WriteTrace(string message);
        
        /// <summary>
        /// Display an error to the attached debugger
        /// </summary>
        /// <param name="message">message</param>
        void WriteError(string message);
    }
}
