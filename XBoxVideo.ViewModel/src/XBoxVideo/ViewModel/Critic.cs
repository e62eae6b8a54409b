/*
 * Holds one critic review: its text and publication details, a flag for a fresh score, and a
 * command that opens a URL in the browser.
 */
using System;
using System.Windows.Input;
using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    public class Critic : ResultItem
    {
        public string CriticName { get; set; }
        public string CriticText { get; set; }
        public string Publication { get; set; }
        public string PublicationUrl { get; set; }
        public string ScoreDescription { get; set; }


        public Boolean IsFreshTomato
        {
            // True only for the exact, case-sensitive value "fresh"; a null or any other
            // description gives false.
            get { return ScoreDescription == "fresh" ? true : false; }
        }

        private ICommand launchBrowserCommand;
        public ICommand LaunchBrowserCommand
        {
            get
            {
                // The command is created on first read, so every later read returns the same
                // instance.
                if (launchBrowserCommand == null)
                {
                    launchBrowserCommand = new RelayCommand<string>(OnLaunchBrowserCommand);
                }
                return launchBrowserCommand;
            }
        }

        /// <summary>
        /// The URL comes from the command parameter, not from PublicationUrl, and is handed to a
        /// browse launcher action.
        /// </summary>
        private void OnLaunchBrowserCommand(string url)
        {
            LauncherAction act = new LauncherAction() { ItemType = LauncherItemType.Browse, Url = url };
            act.InvokeService.Execute(null);
        }
    }
}
