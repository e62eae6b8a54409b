namespace GamesHub.ViewModel
{
    using System;
    using System.Windows.Input;

    public class AuxiliaryCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AuxiliaryCommand" /> class.
        /// </summary>
        /// <param name="description">Description for the command</param>
        /// <param name="command">Command</param>
        public AuxiliaryCommand(string description, ICommand command)
        {
            // Unlike null, an empty description is rejected with ArgumentException rather than
            // ArgumentNullException.
            if (string.IsNullOrEmpty(description))
            {
                throw new ArgumentException("Param 'description' must not be null or empty");
            }

            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            // Both values are set only here, so an instance always holds a non-empty description
            // and a non-null command.
            this.Description = description;
            this.Command = command;
        }

        /// <summary>
        /// Gets the command description
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// Gets the command
        /// </summary>
        public ICommand Command { get; private set; }
    }
}
