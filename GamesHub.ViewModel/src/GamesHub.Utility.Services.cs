// The namespace AccelerometerManager imports with a using directive; nothing in it is used, so it
// is declared here without members.
namespace GamesHub.Utility.Services
{
}
