namespace Toolkit.Common
{
    using System;

    /// <summary>
    /// ActivationCommandArgs is the event args used by command event triggered by shell.
    /// </summary>
    public class ActivationCommandArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the ActivationCommandArgs class.
        /// </summary>
        /// <param name="type">Command type</param>
        /// <param name="argument">Command argument.</param>
        public ActivationCommandArgs(ActivationCommandType type, string argument)
        {
            // Both values are stored as given; a null argument is allowed.
            this.Type = type;
            this.Argument = argument;
        }

        /// <summary>
        /// Gets command type.
        /// </summary>
        public ActivationCommandType Type
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets command argument.
        /// </summary>
        public string Argument
        {
            get;
            private set;
        }
    }
}
