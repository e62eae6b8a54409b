/*
 * Wraps a Friend in a data-contract subclass that adds one display line naming the title the
 * friend is playing now or played last, built from localized resource formats with the current
 * culture.
 */
using GamesHub.Contracts;
using GamesHubNative;
using System;
using System.Runtime.Serialization;
using GamesHub.Resource;
using System.Globalization;

namespace GamesHub.ViewModel
{
    [DataContract]
    public class ExtendedFriend : Friend
    {
        public ExtendedFriend(Friend friend)
            : base(friend)
        {
        }

        public string PlayedText
        {
            get
            {
                // Both the profile and its presence data must exist before IsOnline or the title
                // name is read; if either is missing the text is empty.
                if (ProfileEx != null && ProfileEx.PresenceInfo != null)
                {
                    // Online picks the currently-playing format and offline the last-played
                    // format; both receive the same title name.
                    if (ProfileEx.IsOnline)
                    {
                        return
                            String.Format(
                                CultureInfo.CurrentCulture, 
                                Resource.Resource.FriendsSummaryPage_CurrentlyPlayingText,
                                ProfileEx.PresenceInfo.LastSeenTitleName);
                    }
                    else
                    {
                        return String.Format(
                            CultureInfo.CurrentCulture, Resource.Resource.FriendsSummaryPage_LastPlayedText,
                            ProfileEx.PresenceInfo.LastSeenTitleName);
                    }
                }

                return String.Empty;
            }
        }
    }
}
