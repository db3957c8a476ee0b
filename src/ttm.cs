using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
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

    /// <summary>
    /// Lets an imported .ttm file create only the program's and TweetSharp's own records and the
    /// list of posts, so that a file from elsewhere runs no other code as it is read.
    /// </summary>
    public class TtmBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName, true);
            if (type == typeof(List<TwitterStatus>) || type.Assembly == typeof(ttm).Assembly || type.Assembly == typeof(TwitterStatus).Assembly)
                return type;
            throw new SerializationException("Not a Twitter Time Machine record: " + typeName);
        }
    }
}
