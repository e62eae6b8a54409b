// Namespaces that files of this project import but take no type from. They are declared here,
// empty, so that those using directives resolve.
namespace XBoxVideo.Model { }
namespace XBoxVideo.Controls { }
namespace XBoxVideo.ViewModel.Search { }
namespace XBoxVideo.ViewModel.Purchase { }
namespace SignIn.ViewModel { }
namespace Microsoft.Xbox.Music.Platform.Contract.DataModel { }
namespace Microsoft.Phone.UserData { }
namespace Microsoft.Phone.BackgroundTransfer { }
namespace XboxVideoNative.Service { }
namespace BrataLio.ViewModel.Reporting { }
namespace BrataLio.Phone.Controls { }
