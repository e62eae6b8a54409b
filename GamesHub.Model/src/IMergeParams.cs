/*
 * Lets parameter objects tell consumers whether new results should be merged.
 */
namespace GamesHub.Model
{
    public interface IMergeParams
    {
        bool ShouldMerge { get; }
    }
}
