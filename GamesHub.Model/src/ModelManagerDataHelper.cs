using GamesHub.Contracts;
using System;
using System.Threading.Tasks;
using Toolkit.Common;

namespace GamesHub.Model
{
    public static class ModelManagerDataHelper
    {
        private const string ComponentName = "ModelManagerDataHelper";

        /// <summary>
        /// Returns the current data of the model manager. Unless a refresh is forced, the current data
        /// is tried first; when it is not available the data is refreshed and read again.
        /// </summary>
        /// <param name="forceRefresh">true if we need to force update to the cache</param>
        /// <param name="fallbackToCache">true if we should fallback to the cache in case of any failures.
        /// forceRefresh must be passed as true to work</param>
        public static async Task<T> GetCurrentData<T>(ModelManagerBase<T> modelManager, 
            bool forceRefresh = false, bool fallbackToCache = false) where T : class
        {
            if (modelManager == null)
            {
                throw new ArgumentNullException("modelManager");
            }
            // Stays null when neither the current data nor a refreshed read yields anything;
            // callers must handle a null result.
            T result = null;

            // try the current data first unless a refresh is forced
            if (!forceRefresh)
            {
                 // eat up the exception if it fails
                try
                {
                    result = await modelManager.GetCurrentData();
                }
                catch (Exception)
                {
                }
            }

            // still not available, refresh the data and get it again
            bool refreshDataSuccess = false;
            // A null from the first read, or a skipped read when forceRefresh is true, both lead
            // to a refresh.
            if (result == null)
            {
                // Refresh failures are swallowed and leave refreshDataSuccess false, so the
                // fallback rule below decides whether data is still read.
                try
                {
                    refreshDataSuccess = await modelManager.RefreshData(forceRefresh);
                }
                catch (Exception)
                {
                }                

                // read the data if the refresh succeeded, was not forced (another caller may have just
                // refreshed it), or if falling back to the cache was requested for a forced refresh
                if (refreshDataSuccess || !forceRefresh || fallbackToCache)
                {
                    // Unlike the first read, this one is not guarded, so an exception here reaches
                    // the caller.
                    result = await modelManager.GetCurrentData();
                }                
            }            

            return result;
        }
    }
}
