using System;
using System.Collections.Generic;
using TweetSharp;

namespace TwitterTM
{
    /// <summary>
    /// What an exported .ttm file holds: the timeline, the user and the sign-in.
    /// </summary>
    [Serializable]
    public class ttm
    {
        private List<TwitterStatus> m_TimelineData;
        private TwitterUser m_UserData;
        private string m_UserToken;
        private string m_UserTokenSecret;

        public List<TwitterStatus> TimelineData
        {
            get { return m_TimelineData; }
            set { m_TimelineData = value; }
        }

        public TwitterUser UserData
        {
            get { return m_UserData; }
            set { m_UserData = value; }
        }

        public string UserToken
        {
            get { return m_UserToken; }
            set { m_UserToken = value; }
        }

        public string UserTokenSecret
        {
            get { return m_UserTokenSecret; }
            set { m_UserTokenSecret = value; }
        }
    }
}
