// Namespaces that files of this project import but take no type from. They are declared here,
// empty, so that those using directives resolve.
namespace XBoxVideo.Resources { }
namespace BrataLio.ViewModel.Messaging { }
namespace System.Device.Location { }
namespace Microsoft.Phone.Collections { }
namespace Microsoft.Web.Media.SmoothStreaming { }
namespace JeffWilcox.Utilities.Silverlight { }
