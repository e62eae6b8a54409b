namespace Toolkit.Common
{
    /// <summary>
    /// Base definition for dialog view models to implement.
    /// </summary>
    public interface IDialogViewModel
    {
        /// <summary>
        /// Determines if the dialog is visible in view.
        /// </summary>
        bool IsSystemTrayVisible { get; }

        /// <summary>
        ///  Indicates that the dialog can close.
        /// </summary>
        /// <returns>True if dialog can close, else false.</returns>
        bool CanClose { get; }

        /// <summary>
        /// Closes the dialog.
        /// </summary>
        void Close();
    }
}
