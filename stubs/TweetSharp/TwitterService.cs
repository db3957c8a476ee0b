// Stand-in for the TweetSharp library and the Twitter service behind it (see README.md).
// Each account is a text file <screen name>.txt in the folder that TWITTER_STUB_DIR names: the
// first line holds the user's id and creation date, each further line one post (id, UTC time,
// text), tab-separated. <screen name>.png beside it is the user's picture. The access token is
// the screen name, and signing in takes the screen name as the PIN.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace TweetSharp
{
    public class TwitterService
    {
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";
        private string _token;

        public TwitterService(string consumerKey, string consumerSecret)
        {
        }

        public void AuthenticateWith(string token, string tokenSecret)
        {
            _token = token;
        }

        public OAuthRequestToken GetRequestToken()
        {
            return new OAuthRequestToken();
        }

        /// <summary>The accounts folder: opening it lists the names that sign in.</summary>
        public Uri GetAuthorizationUri(OAuthRequestToken requestToken)
        {
            return new Uri(Folder() + Path.DirectorySeparatorChar);
        }

        /// <summary>Null when the verifier names no account.</summary>
        public OAuthAccessToken GetAccessToken(OAuthRequestToken requestToken, string verifier)
        {
            if (!File.Exists(AccountFile(verifier)))
                return null;
            AuthenticateWith(verifier, null);
            TwitterUser user = GetUserProfile();
            OAuthAccessToken access = new OAuthAccessToken();
            access.Token = user.ScreenName;
            access.TokenSecret = user.Id.ToString(CultureInfo.InvariantCulture);
            access.ScreenName = user.ScreenName;
            access.UserId = user.Id;
            return access;
        }

        public TwitterUser GetUserProfile()
        {
            TwitterUser user;
            ReadAccount(out user);
            return user;
        }

        public IEnumerable<TwitterStatus> ListTweetsOnUserTimeline()
        {
            return ListTweetsOnUserTimeline(1, 20);
        }

        /// <summary>Newest first; page 1 holds the newest count posts.</summary>
        public IEnumerable<TwitterStatus> ListTweetsOnUserTimeline(int page, int count)
        {
            return ListTweetsOnUserTimelineSince(0, page, count);
        }

        public IEnumerable<TwitterStatus> ListTweetsOnUserTimelineSince(long sinceId, int page, int count)
        {
            TwitterUser user;
            return ReadAccount(out user).Where(s => s.Id > sinceId).Skip((page - 1) * count).Take(count).ToList();
        }

        public TwitterStatus SendTweet(string text)
        {
            TwitterUser user;
            List<TwitterStatus> posts = ReadAccount(out user);
            TwitterStatus status = new TwitterStatus();
            status.Id = posts.Count > 0 ? posts[0].Id + 1 : 1;
            status.CreatedDate = DateTime.UtcNow;
            status.Text = text;
            status.Author = user;
            File.AppendAllText(AccountFile(_token), status.Id + "\t" + status.CreatedDate.ToString(TimeFormat, CultureInfo.InvariantCulture) + "\t" + text + "\n");
            return status;
        }

        /// <summary>The signed-in account's posts, newest first, each with its Author.</summary>
        private List<TwitterStatus> ReadAccount(out TwitterUser user)
        {
            string[] lines = File.ReadAllLines(AccountFile(_token));
            string[] head = lines[0].Split('\t');
            user = new TwitterUser();
            user.Id = long.Parse(head[0], CultureInfo.InvariantCulture);
            user.ScreenName = _token;
            user.CreatedDate = ParseTime(head[1]);
            user.ProfileImageUrl = new Uri(Path.Combine(Folder(), _token + ".png")).AbsoluteUri;
            List<TwitterStatus> posts = new List<TwitterStatus>();
            foreach (string line in lines.Skip(1).Where(l => l.Length > 0))
            {
                string[] fields = line.Split(new char[] { '\t' }, 3);
                TwitterStatus status = new TwitterStatus();
                status.Id = long.Parse(fields[0], CultureInfo.InvariantCulture);
                status.CreatedDate = ParseTime(fields[1]);
                status.Text = fields[2];
                status.Author = user;
                posts.Add(status);
            }
            posts.Sort((a, b) => b.Id.CompareTo(a.Id));
            user.StatusesCount = posts.Count;
            user.Status = posts.FirstOrDefault();
            return posts;
        }

        private static DateTime ParseTime(string text)
        {
            return DateTime.ParseExact(text, TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
        }

        private static string Folder()
        {
            return Path.GetFullPath(Environment.GetEnvironmentVariable("TWITTER_STUB_DIR"));
        }

        private static string AccountFile(string screenName)
        {
            return Path.Combine(Folder(), screenName + ".txt");
        }
    }
}
