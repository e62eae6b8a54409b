// Namespaces GamesHub.View's pages import with a using directive while using none of their types
// (XLToolKit in MainPage, Toolkit.Performance in the game pages, Toolkit.Diagnostics in
// YouProfilePage, GamesHub.Model.BusinessLogic in FindAFriendPage); they are declared here without
// members so that the directives resolve.
namespace XLToolKit
{
}

namespace Toolkit.Performance
{
}

namespace Toolkit.Diagnostics
{
}

namespace GamesHub.Model.BusinessLogic
{
}
