namespace GamesHub.View
{
    using System.Windows.Controls;

    /// <summary>
    /// The text box the invitation page takes its recipient in; its Text is bound to the view model.
    /// </summary>
    public class WatermarkedTextBox : TextBox
    {
    }
}
