using System.Collections.Generic;

namespace GamesHub.ViewModel
{
    /// <summary>
    /// A container of auxiliary commands to be exposed on the UI.
    /// </summary>
    public interface IAuxiliaryCommandsContainer
    {
        /// <summary>
        /// Gets the auxiliary commands list.
        /// </summary>
        IList<AuxiliaryCommand> Commands { get; }
    }
}
