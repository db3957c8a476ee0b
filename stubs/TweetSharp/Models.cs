// Stand-in for the TweetSharp library and the Twitter service behind it (see README.md):
// the records that TwitterService hands out, with only the members that the program uses.
using System;

namespace TweetSharp
{
    [Serializable]
    public class TwitterStatus
    {
        public long Id { get; set; }
        public DateTime CreatedDate { get; set; }
        public string Text { get; set; }
        public TwitterUser Author { get; set; }

        // One post is the same post whatever copy of it is at hand.
        public override bool Equals(object obj)
        {
            TwitterStatus other = obj as TwitterStatus;
            return other != null && other.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }

    [Serializable]
    public class TwitterUser
    {
        public long Id { get; set; }
        public string ScreenName { get; set; }
        public DateTime CreatedDate { get; set; }
        public int StatusesCount { get; set; }
        public TwitterStatus Status { get; set; }
        public string ProfileImageUrl { get; set; }
    }

    public class OAuthRequestToken
    {
    }

    public class OAuthAccessToken
    {
        public string Token { get; set; }
        public string TokenSecret { get; set; }
        public string ScreenName { get; set; }
        public long UserId { get; set; }
    }
}
