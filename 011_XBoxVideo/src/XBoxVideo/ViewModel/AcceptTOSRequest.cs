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
            Result.ClassID = Constants.MusicHubClassId;

            // Marked loaded at construction, since this request builds its result locally and sets
            // no request string.
            this.IsLoaded = true;
        }

        protected override void PrepareRequestString()
        {
            // The class ID set in the constructor is overwritten here, so the value a caller sees
            // depends on whether the request string was prepared.
            Result.ClassID = "AcceptTOSViewModel";
            Result.DisplayName = string.Empty;
        }        
    }
}
