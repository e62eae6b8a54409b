namespace GamesHub.Model
{
    using System.IO;
    using System.Threading.Tasks;

    /// <summary>
    /// Two entry points for the same request: one reads the whole body into a string, the other
    /// hands back a stream.
    /// </summary>
    public interface IServiceInvoker
    {
        /// <summary>
        /// Sends request to the server.
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        Task<string> GetResponse(ServiceRequest request);

        /// <summary>
        /// Sends request to the server.
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response as stream</returns>
        Task<Stream> GetResponseStream(ServiceRequest request);
    }
}
