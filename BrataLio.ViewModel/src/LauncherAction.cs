/*
 * Turns a link into a phone action: the action chosen by ItemType runs when the view invokes the
 * InvokeService command, which wraps Launch. Url must be set before the command runs.
 */
using System;
using System.Windows.Input;
using Microsoft.Phone.Tasks;

namespace BrataLio.ViewModel
{
    public enum LauncherItemType
    {
        Browse,
        Share,
        Social,
        Sms
    }

    /// <summary>
    /// Hands a link to the phone: opens it in the browser, shares it, or sends it by text message.
    /// </summary>
    public class LauncherAction
    {
        public LauncherAction()
        {
            InvokeService = new RelayCommand(Launch);
        }

        public LauncherItemType ItemType { get; set; }

        public string Url { get; set; }

        public string ShareTitle { get; set; }

        public ICommand InvokeService { get; private set; }

        /// <summary>
        /// Browse opens Url through the system launcher and Sms writes a text message. Share,
        /// Social and any other value fall to the default branch and open the share sheet. Browse
        /// and share build an absolute Uri, so a null or relative Url throws there.
        /// </summary>
        private void Launch()
        {
            switch (ItemType)
            {
                case LauncherItemType.Browse:
                    Windows.System.Launcher.LaunchUriAsync(new Uri(Url, UriKind.Absolute));
                    break;
                case LauncherItemType.Sms:
                    // The title T and the link L give the body "T L". With no title, the body is
                    // the link alone.
                    new SmsComposeTask { Body = string.IsNullOrEmpty(ShareTitle) ? Url : ShareTitle + " " + Url }.Show();
                    break;
                default:
                    new ShareLinkTask { Title = ShareTitle, LinkUri = new Uri(Url, UriKind.Absolute), Message = ShareTitle }.Show();
                    break;
            }
        }
    }
}
