/*
 * Rebuilds a service request from saved state. The "Type" entry names the class; an existing
 * service with the state's Id is reused, or a new instance is created. The pinned flag is then set
 * and the service restores its own state. Returns null when the type is missing or cannot be
 * resolved.
 */
using System;
using System.Threading.Tasks;
using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    public class ServiceRequestConcreteFactory : ServiceRequestFactory
    {
        protected override async Task<IServiceRequest> GetServiceByClassName(StateInfo stateInfo)
        {
            IServiceRequest service = null;
            string assemblyName = stateInfo["Type"];

            if (!string.IsNullOrEmpty(assemblyName))
            {
                var className = Type.GetType(assemblyName);
                if (className != null)
                {
                    service = GetService(stateInfo.Id);
                    if (service == null)
                    {
                        service = (IServiceRequest)Activator.CreateInstance(className);
                    }
                }

                if (service != null)
                {
                    bool isTempService;
                    // A missing or unparseable "IsTemporary" leaves the flag false, so the service
                    // counts as pinned.
                    bool.TryParse(stateInfo["IsTemporary"], out isTempService);
                    service.IsPinnedToTile = !isTempService;
                    await service.ReadFromState(stateInfo);
                }
            }

            return service;
        }
    }
}
