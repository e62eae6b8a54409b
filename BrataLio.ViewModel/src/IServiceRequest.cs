using System.Threading.Tasks;

namespace BrataLio.ViewModel
{
    public interface IServiceRequest
    {
        string Id { get; }

        ResultItem Result { get; }

        bool IsPinnedToTile { set; }

        Task ReadFromState(StateInfo stateInfo);
    }

    /// <summary>
    /// A request that fetches its result page by page: Offset is the number of items already
    /// loaded, AvailableRecordCount the total the service reports.
    /// </summary>
    public interface IPagingServiceRequest : IServiceRequest
    {
        int Offset { get; set; }

        int AvailableRecordCount { get; set; }
    }
}
