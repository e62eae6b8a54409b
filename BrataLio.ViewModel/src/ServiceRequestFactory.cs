using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BrataLio.ViewModel
{
    /// <summary>
    /// Keeps the app's service requests by id and finds them by their result; rebuilds a
    /// tombstoned request from its saved state through GetServiceByClassName.
    /// </summary>
    public abstract class ServiceRequestFactory
    {
        private readonly Dictionary<string, IServiceRequest> services = new Dictionary<string, IServiceRequest>();

        public IServiceRequest GetService(string id)
        {
            if (id == null)
            {
                return null;
            }

            lock (services)
            {
                IServiceRequest service;
                return services.TryGetValue(id, out service) ? service : null;
            }
        }

        /// <summary>
        /// The request whose Result is <paramref name="result"/>, else the one the result names
        /// as its owner.
        /// </summary>
        public IServiceRequest GetService(ResultItem result)
        {
            if (result == null)
            {
                return null;
            }

            lock (services)
            {
                IServiceRequest service = services.Values.FirstOrDefault(s => s.Result == result);
                return service ?? GetService(result.ServiceId);
            }
        }

        /// <summary>
        /// Keeps the request under its id, replacing one kept there before.
        /// </summary>
        public void AddService(IServiceRequest service)
        {
            lock (services)
            {
                services[service.Id] = service;
            }
        }

        /// <summary>
        /// Rebuilds a request from the state it saved and keeps it.
        /// </summary>
        public async Task<IServiceRequest> RestoreService(StateInfo stateInfo)
        {
            IServiceRequest service = await GetServiceByClassName(stateInfo);
            if (service != null)
            {
                AddService(service);
            }

            return service;
        }

        protected abstract Task<IServiceRequest> GetServiceByClassName(StateInfo stateInfo);
    }
}
