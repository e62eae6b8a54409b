namespace XBoxVideo.ViewModel
{
    public class AcceptTOSRequest : XboxServiceBase
    {

        public AcceptTOSRequest()
        {            
        }

        public AcceptTOSRequest(string id, string token)
            : base(id, false)
        {            
            Result = new AcceptTOSViewModel { Token = token };
            Result.ClassID = Constants.AcceptTOSClassID;

            // Marked loaded at construction, since this request builds its result locally and sets
            // no request string.
            this.IsLoaded = true;
        }

        protected override void PrepareRequestString()
        {
            // The same class ID the constructor sets, so the terms page shows either way.
            Result.ClassID = "AcceptTOSViewModel";
            Result.DisplayName = string.Empty;
        }        
    }
}
