namespace Toolkit
{
    using System;
    using Microsoft.Phone.Controls;
    using Toolkit.Common;

    /// <summary>
    /// The hooks the shell needs from the host application class.
    /// </summary>
    public interface IApplication
    {
        /// <summary>
        /// Occurs when the application is activated through a URI scheme.
        /// </summary>
        event EventHandler<ActivationCommandArgs> ActivationCommand;

        /// <summary>
        /// Gets or sets the application's root frame.
        /// </summary>
        PhoneApplicationFrame RootFrame { get; set; }
    }
}
