using XBoxVideo.ViewModel.Enums;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// One licensed file of a purchased title. IsLicenseAvailable stays null until a licence check
    /// has answered.
    /// </summary>
    public class MediaInstance
    {
        public string MediaInstanceId { get; set; }

        public LicenseRight LicenseRight { get; set; }

        public string Url { get; set; }

        public VideoDefinitionType VideoDefinition { get; set; }

        public string VideoEncoding { get; set; }

        public bool? IsLicenseAvailable { get; set; }
    }
}
