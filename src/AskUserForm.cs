/*
 * Fetches the signed-in user's profile and then downloads or refreshes that user's timeline,
 * showing progress on the form and closing it when done. Showing the form calls RetrieveUserInfo,
 * a BackgroundWorker loads the profile, and its completion handler runs RetriveTwits. That method
 * starts T_RetrieveUI or T_ShortRefresh on a new thread and polls
 * DataAccess.Instance.ProgressDownload until it reaches 100. The worker thread and the UI thread
 * coordinate only through that shared value: the worker ends by writing 95, and the polling loop
 * turns that into 100. The timeline is kept oldest first, may be announced with a posted tweet,
 * and is serialized with the profile to two files under the application data folder.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using TweetSharp;
using System.Collections.Generic;
using System.Threading;

namespace TwitterTM
{
    public class AskUserForm : Form
    {
        #region Private Members
        private IContainer components;
        private Label lbl_progressInfo;
        private ProgressBar pbar_RetrieveTL;
        private GroupBox groupBox2;
        private Label label1;
        private CheckBox chk_post;
        private BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Created in RetrieveUserInfo and then shared by the BackgroundWorker and whichever
        /// download thread runs; each posting path authenticates it again with the stored token
        /// pair.
        /// </summary>
        private TwitterService _Tservice;
        /// <summary>
        /// Consumer credentials passed to the TwitterService constructor; the user's own token pair
        /// comes from DataAccess.
        /// </summary>
        private string _ConsumerKey = "YOUR_CONSUMER_KEY";
        private string _ConsumerSecret = "YOUR_CONSUMER_SECRET"; 
        #endregion

        #region Constructor
        public AskUserForm()
        {
            InitializeComponent();
        }
        #endregion

        #region Private Methodes
        /// <summary>
        /// With disposing true, the component container is released before the base form disposes
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {

                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the progress bar, the hidden status label, the post checkbox (checked by default)
        /// and the note label. The event wiring near the end is what drives the form: Shown starts
        /// the sequence, and DoWork and RunWorkerCompleted carry it from the profile fetch to the
        /// download.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AskUserForm));
            this.lbl_progressInfo = new System.Windows.Forms.Label();
            this.pbar_RetrieveTL = new System.Windows.Forms.ProgressBar();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chk_post = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new BackgroundWorker();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_progressInfo
            // 
            this.lbl_progressInfo.Location = new System.Drawing.Point(39, 51);
            this.lbl_progressInfo.Name = "lbl_progressInfo";
            this.lbl_progressInfo.Size = new System.Drawing.Size(237, 13);
            this.lbl_progressInfo.TabIndex = 4;
            this.lbl_progressInfo.Text = "label2";
            this.lbl_progressInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_progressInfo.Visible = false;
            // 
            // pbar_RetrieveTL
            // 
            this.pbar_RetrieveTL.Location = new System.Drawing.Point(39, 27);
            this.pbar_RetrieveTL.Name = "pbar_RetrieveTL";
            this.pbar_RetrieveTL.Size = new System.Drawing.Size(237, 21);
            this.pbar_RetrieveTL.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbar_RetrieveTL.TabIndex = 3;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chk_post);
            this.groupBox2.Controls.Add(this.pbar_RetrieveTL);
            this.groupBox2.Controls.Add(this.lbl_progressInfo);
            this.groupBox2.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(12, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(314, 105);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Download progress";
            // 
            // chk_post
            // 
            this.chk_post.AutoSize = true;
            this.chk_post.Checked = true;
            this.chk_post.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_post.Location = new System.Drawing.Point(69, 77);
            this.chk_post.Name = "chk_post";
            this.chk_post.Size = new System.Drawing.Size(176, 17);
            this.chk_post.TabIndex = 5;
            this.chk_post.Text = "Post my travel to twitter";
            this.chk_post.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(10, 120);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(319, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Limited to 3200 Twits because of twitter limitations";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            // 
            // AskUserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(338, 142);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AskUserForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Time Machine";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AskUserForm_FormClosing);
            this.Shown += new System.EventHandler(this.AskUserForm_Shown);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Runs on the UI thread from the Shown handler, so the label and progress bar can be set
        /// directly before the profile fetch moves to the BackgroundWorker.
        /// </summary>
        private void RetrieveUserInfo()
        {
            //Update LBL
            lbl_progressInfo.Text = "Gathering user Informations";
            lbl_progressInfo.Visible = true;
            //Set the Data
            DataAccess.Instance.ProgressDownload = 5;
            pbar_RetrieveTL.Value = DataAccess.Instance.ProgressDownload;
            //Get UserInfo
            _Tservice = new TwitterService(_ConsumerKey, _ConsumerSecret);
            _Tservice.AuthenticateWith(DataAccess.Instance.Token, DataAccess.Instance.TokenSecret);
            // DataAccess starts with a non-null empty TwitterUser, so clearing it here lets
            // RunWorkerCompleted read null as a failed fetch, whether GetUserProfile threw or
            // returned null.
            DataAccess.Instance.User = null;
            //Start Thread of retrieving user
            backgroundWorker1.RunWorkerAsync();

        } 
        #endregion

        /// <summary>
        /// Runs on the UI thread and keeps it busy until the download ends. Application.DoEvents
        /// keeps the window painting and responsive while the loop spins.
        /// </summary>
        private void RetriveTwits()
        {
            try
            {
                // ShortRefresh is set by T_RetrieveUI after a full download, so a later run takes
                // the incremental path.
                if (DataAccess.Instance.ShortRefresh)
                {
                    Thread shortRefreshThread = new Thread(new ThreadStart(T_ShortRefresh));
                    shortRefreshThread.Start();
                }
                else
                {
                    Thread retrieveThread = new Thread(new ThreadStart(T_RetrieveUI));
                    retrieveThread.Start();
                }
                //Check in Loop if Thread ended
                while (DataAccess.Instance.ProgressDownload < 100)
                {
                    // Only exact milestone values change the label text. Intermediate values such
                    // as 24 or 28, from the +4 steps per page, fall to the default branch, which
                    // only moves the bar.
                    switch (DataAccess.Instance.ProgressDownload)
                    {
                        case 10:
                            pbar_RetrieveTL.Value = (DataAccess.Instance.ProgressDownload);
                            Application.DoEvents();
                            break;
                        case 20:
                            pbar_RetrieveTL.Value = (DataAccess.Instance.ProgressDownload);
                            lbl_progressInfo.Text = "Downloading twits";
                            Application.DoEvents();
                            break;
                        case 90:
                            pbar_RetrieveTL.Value = (DataAccess.Instance.ProgressDownload);
                            lbl_progressInfo.Text = "Almost done";
                            Application.DoEvents();
                            break;
                        // The workers stop at 95. Writing 100 here is the only way the loop
                        // condition becomes false, which then lets the form close.
                        case 95:
                            pbar_RetrieveTL.Value = (DataAccess.Instance.ProgressDownload);
                            pbar_RetrieveTL.Value = 100;
                            DataAccess.Instance.ProgressDownload = 100;
                            Application.DoEvents();
                            break;
                        default:
                            pbar_RetrieveTL.Value = (DataAccess.Instance.ProgressDownload);
                            Application.DoEvents();
                            break;
                    }

                }
                // Closing the form ends the dialog once the worker has finished.
                this.Close();
            }
            catch (System.Exception)
            {
                // Covers exceptions thrown on the UI thread only. A failure inside a worker thread
                // is handled in that thread's own catch block.
                MessageBox.Show("Uh... this is an error that should not appear!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        

        //Thread Methodes

        #region UI

        private void T_RetrieveUI()
        {
            // Runs on its own thread, or inside T_ShortRefresh when nothing is stored yet. It
            // reads up to 200 posts per page, adding 4 to the progress per page; at most 16 pages
            // gives 20 + 64 = 84, which stays below the 88 that follows.
            try
            {
                DataAccess.Instance.ProgressDownload = 20;

                //Calculating the number of calls to twitter for at most 3200 tweets
                int NumPages;
                // Example: 450 posts gives 2 full pages with 50 left over, so 3 pages. 5000 posts
                // is capped at 3200, giving exactly 16 pages. A count of 200 or less, including 0,
                // still makes one request.
                if (DataAccess.Instance.User.StatusesCount > 200)
                {
                    int NumTwits = (DataAccess.Instance.User.StatusesCount > 3200) ? 3200 : DataAccess.Instance.User.StatusesCount;
                    NumPages = NumTwits / 200;
                    int rest = NumTwits % 200;
                    if (rest > 0) NumPages++;
                }
                else
                    NumPages = 1;
                DataAccess.Instance.ProgressDownload = 20;
                //Retrieve the Tweets
                _Tservice.AuthenticateWith(DataAccess.Instance.Token, DataAccess.Instance.TokenSecret);
                for (int i = 0; i < NumPages; i++)
                {
                    bool isRetreived = false;
                    int tries = 0;

                    // The same page is requested again, up to three times, until it yields a post
                    // with an Author. A post without one stops reading that page.
                    while (!(isRetreived) && tries++ < 3)
                    {
                        // Page numbers start at 1, hence i + 1. Each retry of the same page can
                        // append posts again if an earlier attempt broke off partway.
                        IEnumerable<TwitterStatus> bufTimeline = _Tservice.ListTweetsOnUserTimeline(i + 1, 200);
                        foreach (TwitterStatus stat in bufTimeline)
                        {
                            if (stat.Author == null)
                                break;
                            isRetreived = true;
                            DataAccess.Instance.TotalTimeline.Add(stat);
                        }
                    }
                    DataAccess.Instance.ProgressDownload = DataAccess.Instance.ProgressDownload + 4;
                    // Waits one second between page requests.
                    Thread.Sleep(1000);
                }
                DataAccess.Instance.ProgressDownload = 88;
                //Post Twits
                if (chk_post.Checked)
                {
                    _Tservice.AuthenticateWith(DataAccess.Instance.Token, DataAccess.Instance.TokenSecret);
                    // Posts a fixed status text under the user's account.
                    _Tservice.SendTweet("is travelling in twitter time with twitter time machine: http://timemachine.example");
                }
                // Pages arrive newest first, and the Reverse that follows makes TotalTimeline
                // oldest first. T_ShortRefresh depends on this order when it takes the last
                // element as the newest stored post.
                DataAccess.Instance.ProgressDownload = 92;
                //Reverse the List
                DataAccess.Instance.TotalTimeline.Reverse();

                //Save the timeline to disks
                SaveTimelineAndUser();

                DataAccess.Instance.ShortRefresh = true;
                
                // Writing 95 hands control back to the polling loop in RetriveTwits.
                DataAccess.Instance.ProgressDownload = 95;

                
            }
            catch (System.Exception)
            {
                MessageBox.Show("Uh... this is an error that should not appear!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                // The error box appears from the worker thread, and the progress is still set to
                // 95 so the UI loop can end.
                DataAccess.Instance.ProgressDownload = 95;
            }
        }

        #endregion

        #region Refresh
        /// <summary>
        /// Compares the newest post on the server with the newest stored one and fetches only the
        /// difference. When nothing is stored, it falls back to a full download.
        /// </summary>
        private void T_ShortRefresh()
        {
            try
            {
                //Used for Break
                bool loop = true;

                //retrieve the lastest tweet
                DataAccess.Instance.ProgressDownload = 20;
                IEnumerable<TwitterStatus> bufTimeline = _Tservice.ListTweetsOnUserTimeline();
                // new_ts starts as the profile's current status and is replaced by the first,
                // newest, post of the default timeline page if that page has any.
                TwitterStatus new_ts = DataAccess.Instance.User.Status;
                foreach (TwitterStatus stat in bufTimeline)
                {
                    new_ts = stat;
                    break;
                }
                //Check if is there stored twits
                if (DataAccess.Instance.TotalTimeline.Count == 0)
                {

                    //Retrieve All again and save after
                    T_RetrieveUI();
                }
                else
                {
                    //Find last stored twit on twitter
                    TwitterStatus lastTS = DataAccess.Instance.TotalTimeline[DataAccess.Instance.TotalTimeline.Count - 1];
                    // Because the stored list is oldest first, its last element is the newest
                    // stored post.
                    DataAccess.Instance.ProgressDownload = 30;
                    //Check if last is the same do none else update
                    if (lastTS.Equals(new_ts))
                    {
                        // When nothing is new, no timeline request is made; only the optional post
                        // and a resave happen.
                        if (chk_post.Checked)
                        {
                            _Tservice.AuthenticateWith(DataAccess.Instance.Token, DataAccess.Instance.TokenSecret);
                            _Tservice.SendTweet("is travelling in twitter time with twitter time machine: http://timemachine.example");
                        }
                        DataAccess.Instance.ProgressDownload = 95;
                        SaveTimelineAndUser();
                    }
                    else
                    {
                        _Tservice.AuthenticateWith(DataAccess.Instance.Token, DataAccess.Instance.TokenSecret);
                        //Refresh
                        int i = 1;
                        // The pages of posts newer than lastTS are read until one comes back
                        // empty, then reversed to oldest first and appended. Appending stops at
                        // new_ts, so posts written since it are left out.
                        List<TwitterStatus> buf = new List<TwitterStatus>();
                        // Example: with 250 newer posts, page 1 returns 200, page 2 returns 50 and
                        // page 3 returns none, so there are three requests and the progress goes
                        // from 30 to 42.
                        while (loop)
                        {
                            IEnumerable<TwitterStatus> sinceTweets = _Tservice.ListTweetsOnUserTimelineSince(lastTS.Id, i, 200);
                            loop = false;
                            foreach (TwitterStatus stat in sinceTweets)
                            {
                                buf.Add(stat);
                                loop = true;
                            }
                            i++;
                            DataAccess.Instance.ProgressDownload = DataAccess.Instance.ProgressDownload + 4;
                            // Waits half a second between page requests.
                            Thread.Sleep(500);
                        }
                        //sort correctly
                        buf.Reverse();
                        //Add & Check
                        foreach (TwitterStatus stat in buf)
                        {
                            DataAccess.Instance.TotalTimeline.Add(stat);
                            if (stat.Equals(new_ts))
                                break;
                        }
                        if (chk_post.Checked)
                        {
                            _Tservice.AuthenticateWith(DataAccess.Instance.Token, DataAccess.Instance.TokenSecret);
                            _Tservice.SendTweet("is travelling in twitter time with twitter time machine: http://timemachine.example");
                        }
                        // The progress moves to 90 before the save and to 95 after it, so the form
                        // stays open until the files are written.
                        DataAccess.Instance.ProgressDownload = 90;
                        SaveTimelineAndUser();
                        DataAccess.Instance.ProgressDownload = 95;
                    }
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show("Uh.. Refresh Error!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                // As in T_RetrieveUI, writing 95 after an error lets the polling loop finish and
                // close the form.
                DataAccess.Instance.ProgressDownload = 95;
            }
        }
        #endregion
        //Other AUF Methods
        private void AskUserForm_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// Starts the whole sequence once the form is first displayed.
        /// </summary>
        private void AskUserForm_Shown(object sender, EventArgs e)
        {
            RetrieveUserInfo();
        }

        /// <summary>
        /// Called from the worker thread at the end of each path. FileMode.Create overwrites
        /// earlier files. The TwitTimeMachine folder is not created here, so a missing folder ends
        /// up in the catch block.
        /// </summary>
        private void SaveTimelineAndUser()
        {
            string targetFilePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\TwitTimeMachine";
            string filePath_Tl = targetFilePath + "\\timeline.ttm";
            string filePath_user = targetFilePath + "\\user.ttm";

            try
            {
                //Create file to save Tweets
                using (FileStream fs = new FileStream(filePath_Tl, FileMode.Create))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    // Serializes the whole List<TwitterStatus>, so its oldest-first order is
                    // stored as well.
                    bf.Serialize(fs, DataAccess.Instance.TotalTimeline);
                }

                //Create file to store User Profile
                using (FileStream fu = new FileStream(filePath_user, FileMode.Create))
                {
                    BinaryFormatter bu = new BinaryFormatter();
                    // The profile is written to a separate file, after the timeline.
                    bu.Serialize(fu, DataAccess.Instance.User);
                }

            }
            catch (System.Exception)
            {
                // A failed save is only reported; the caller still advances the progress
                // afterwards.
                MessageBox.Show("Uh... this is an error that should not appear!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. If GetUserProfile throws, User keeps the null that
        /// RetrieveUserInfo set.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            DataAccess.Instance.User = _Tservice.GetUserProfile();
        }

        /// <summary>
        /// Raised on the UI thread, which RetriveTwits then holds in its polling loop until the
        /// download ends. Without a user nothing is downloaded.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A null here means the profile fetch failed. The form closes before any download
            // thread is started.
            if (DataAccess.Instance.User == null)
            {
                MessageBox.Show("Uh... Error retrieving the user!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.Close();
                return;
            }
            RetriveTwits();
        }

       

    }
}
