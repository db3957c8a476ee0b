/*
 * Holds, in one process-wide instance, the state that the form and its download threads share: the
 * token pair, the user profile, the stored timeline, the progress value and several flags. The
 * instance is created on the first read of Instance. Every member is a plain property over a
 * field, so every reader sees the same objects.
 */
using System.Collections.Generic;
using TweetSharp;

namespace TwitterTM
{
    public class DataAccess
    {
        static DataAccess _instance;
        private string m_UserName;
        /// <summary>
        /// Progress value from 0 to 100, written by the download threads and read by the UI polling
        /// loop. A value of 95 means the work has finished, and 100 closes the form.
        /// </summary>
        private int m_progressDownload;
        /// <summary>
        /// Starts empty; the form keeps it oldest first, and an empty list makes T_ShortRefresh
        /// perform a full download.
        /// </summary>
        private List<TwitterStatus> m_TTimeline = new List<TwitterStatus>();
        private string m_Token;
        private string m_TokenSecret;
        /// <summary>
        /// Starts as an empty, non-null profile, which is why the form sets it to null before
        /// fetching.
        /// </summary>
        private TwitterUser m_Tuser = new TwitterUser();
        private bool m_UpdateAvaible;
        /// <summary>
        /// When true, the next download takes the incremental refresh path instead of a full
        /// download.
        /// </summary>
        private bool m_ShortRefresh;
        private bool m_UserChanged;
        public static DataAccess Instance
        {
            get
            {
                // The instance is created on the first call and returned on every later one.
                if (_instance == null)
                    _instance = new DataAccess();
                return _instance;
            }
            
        }

        public string UserName
        {
            get
            {
                return m_UserName;
            }
            set { m_UserName = value; }
        }

        public int ProgressDownload
        {
            get { return m_progressDownload; }
            set { m_progressDownload = value; }
        }

        public List<TwitterStatus> TotalTimeline
        {
            get
            {
                return m_TTimeline;
            }
            set { m_TTimeline = value; }
        }

        public string Token
        {
            get { return m_Token; }
            set { m_Token = value; }
        }

        public string TokenSecret
        {
            get { return m_TokenSecret; }
            set { m_TokenSecret = value; }
        }

        public TwitterUser User
        {
            get { return m_Tuser; }
            set { m_Tuser = value; }
        }

        public bool UpdateAvaible
        {
            get { return m_UpdateAvaible; }
            set { m_UpdateAvaible = value; }
        }

        public bool ShortRefresh
        {
            get { return m_ShortRefresh; }
            set { m_ShortRefresh = value; }
        }

        public bool UserChanged
        {
            get { return m_UserChanged; }
            set { m_UserChanged = value; }
        }

        /// <summary>
        /// The private constructor leaves Instance as the only way to obtain the object.
        /// </summary>
        private DataAccess()
        {

        }
    }
}
