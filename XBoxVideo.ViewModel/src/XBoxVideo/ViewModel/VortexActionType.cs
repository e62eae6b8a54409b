namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// The player's actions as the usage report takes them: the numbers of MediaControlAction.
    /// </summary>
    public static class VortexActionType
    {
        public const int Play = (int)MediaControlAction.Play;

        public const int Resume = (int)MediaControlAction.PlayResume;

        public const int Pause = (int)MediaControlAction.Pause;

        public const int Exit = (int)MediaControlAction.Stop;
    }
}
