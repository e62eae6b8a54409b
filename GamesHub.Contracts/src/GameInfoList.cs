namespace GamesHub.Contracts
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Bindable list of games.
    /// </summary>
    [CollectionDataContract(Name = "GameInfoList", Namespace = "", ItemName = "GameInfo")]
    public class GameInfoList : ObservableCollection<GameInfo>
    {
        /// <summary>
        /// Replaces the content of the list with the given games.
        /// </summary>
        /// <param name="games">The games; null empties the list.</param>
        public void Populate(IEnumerable<GameInfo> games)
        {
            this.Clear();
            if (games != null)
            {
                foreach (GameInfo game in games)
                {
                    this.Add(game);
                }
            }
        }
    }
}
