using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;

namespace BrataLio.ViewModel
{
    /// <summary>
    /// A service request: Execute builds the address (PrepareRequestString), fetches it with the
    /// request's headers, keeps the body in the cache when IsCacheEnabled, hands it to
    /// Result.SetResult and then raises DownloadFinished. A request with no address builds its
    /// result locally (OnLoad).
    /// </summary>
    public abstract class ServiceRequestBase : IServiceRequest
    {
        private ResultItem result;

        protected ServiceRequestBase()
        {
            Headers = new Dictionary<string, string>();
            MaxResult = 25;
        }

        /// <param name="id">The id the factory keeps the request under.</param>
        /// <param name="clearResult">True to drop a cached copy and start paging again at the next Execute.</param>
        protected ServiceRequestBase(string id, bool clearResult)
            : this()
        {
            Id = id;
            ClearResult = clearResult;
        }

        public event EventHandler DownloadFinished;

        public string Id { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// The address PrepareRequestString builds.
        /// </summary>
        public string Request { get; set; }

        /// <summary>
        /// Page size of paged requests.
        /// </summary>
        public int MaxResult { get; set; }

        /// <summary>
        /// Asks the service for JSON (Accept header).
        /// </summary>
        public bool ReturnJson { get; set; }

        public bool IsCacheEnabled { get; set; }

        /// <summary>
        /// How long a cached body is used before it is fetched again.
        /// </summary>
        public TimeSpan CacheLifetime { get; set; }

        /// <summary>
        /// Set to drop the cached body and start paging again; the next Execute consumes it.
        /// </summary>
        public bool ClearResult { get; set; }

        /// <summary>
        /// True once Result holds the response; Execute() then only raises DownloadFinished.
        /// </summary>
        public bool HasValue { get; set; }

        /// <summary>
        /// True once the result is ready (set at once by requests that build it locally).
        /// </summary>
        public bool IsLoaded { get; set; }

        public bool IsBusy { get; private set; }

        public bool IsPinnedToTile { get; set; }

        public Dictionary<string, string> Headers { get; set; }

        public ResultItem Result
        {
            get { return result; }
            set
            {
                result = value;
                if (result != null)
                {
                    result.ServiceId = Id;
                }
            }
        }

        /// <summary>
        /// Sets Request (and any flags the address depends on).
        /// </summary>
        protected abstract void PrepareRequestString();

        /// <summary>
        /// Called after PrepareRequestString, before sending; adds headers the request's flags
        /// choose.
        /// </summary>
        protected virtual void PrepareRequestHeaders()
        {
        }

        /// <summary>
        /// Builds the result of a request that has no address.
        /// </summary>
        protected virtual void OnLoad()
        {
            IsLoaded = true;
            HasValue = true;
            Finish();
        }

        public void Execute()
        {
            Execute(false);
        }

        /// <param name="refresh">Fetch again even when the result already holds a value.</param>
        public void Execute(bool refresh)
        {
            if (IsBusy)
            {
                return;
            }

            MainVMBase main = MainVMBase.InstanceBase;
            if (main != null && main.ServiceFactory != null && main.ServiceFactory.GetService(Id) != this)
            {
                main.ServiceFactory.AddService(this);
            }

            // A cleared result starts paging again from the first item.
            IPagingServiceRequest paging = this as IPagingServiceRequest;
            if (ClearResult && paging != null)
            {
                paging.Offset = 0;
            }

            PrepareRequestString();
            PrepareRequestHeaders();
            IsBusy = true;

            if (string.IsNullOrEmpty(Request))
            {
                OnLoad();
                return;
            }

            bool clear = ClearResult;
            ClearResult = false;
            if (clear)
            {
                ServiceCache.Remove(Request);
            }
            else if (HasValue && !refresh)
            {
                Finish();
                return;
            }

            if (Result != null)
            {
                Result.IsBusy = true;
            }

            string url = Request;
            string cached = IsCacheEnabled ? ServiceCache.Read(url, CacheLifetime) : null;
            if (cached != null)
            {
                Task.Run(() => Deliver(cached));
                return;
            }

            WebRequestHelper helper = new WebRequestHelper(RequestMethod.GET)
            {
                Request = url,
                AcceptHeaderRequired = ReturnJson,
                Headers = new Dictionary<string, string>(Headers)
            };
            helper.DownloadFinished += (s, e) =>
            {
                if (!string.IsNullOrEmpty(e.Error))
                {
                    if (Result != null)
                    {
                        Result.Error = e.Error;
                    }

                    Finish();
                    return;
                }

                if (IsCacheEnabled)
                {
                    ServiceCache.Write(url, e.Result);
                }

                Deliver(e.Result);
            };
            helper.CallWebService();
        }

        public virtual Task ReadFromState(StateInfo stateInfo)
        {
            Id = stateInfo.Id;
            Title = stateInfo["Title"];
            return Task.FromResult(true);
        }

        /// <summary>
        /// Saves the type name (for the factory to rebuild the request), whether it is temporary
        /// (not pinned to a tile), and the title.
        /// </summary>
        public virtual StateInfo WriteToState()
        {
            StateInfo stateInfo = new StateInfo { Id = Id };
            Type type = GetType();
            stateInfo["Type"] = type.FullName + ", " + type.Assembly.GetName().Name;
            stateInfo["IsTemporary"] = (!IsPinnedToTile).ToString();
            stateInfo["Title"] = Title;
            return stateInfo;
        }

        private void Deliver(string data)
        {
            try
            {
                if (Result != null)
                {
                    Result.SetResult(data);
                }

                HasValue = true;
                IsLoaded = true;
            }
            catch (Exception e)
            {
                if (Result != null)
                {
                    Result.Error = ExceptionHandler.HandleError(data, e);
                }
            }

            Finish();
        }

        /// <summary>
        /// Raises DownloadFinished on the UI thread, queued behind whatever SetResult queued
        /// there, so handlers see the result set.
        /// </summary>
        private void Finish()
        {
            MainVMBase main = MainVMBase.InstanceBase;
            Action finish = () =>
            {
                IsBusy = false;
                if (Result != null)
                {
                    Result.IsBusy = false;
                }

                EventHandler handler = DownloadFinished;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            };
            (main != null ? main.Dispatcher : Deployment.Current.Dispatcher).BeginInvoke(finish);
        }
    }
}
