/*
 * Runs the PIN sign-in as one window. The constructor asks the service for a request token
 * straight away and shows its authorization address in the link. The OK handler then trades that
 * same request token and the typed PIN for an access token. The request token is kept in a field
 * between the two steps, so each new form starts with a new token. The window closes after OK
 * whatever the outcome.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using TweetSharp;

namespace TwitterTM
{
    /// <summary>
    /// Signs a user in: the user opens the authorization address, then types the PIN it gives.
    /// An accepted PIN stores the sign-in in DataAccess and in TTMtoken.ini; a refused one leaves
    /// Token and TokenSecret empty, which the callers report as an auth failure.
    /// </summary>
    public class OauthForm : Form
    {
        #region Private Members
        private GroupBox groupBox1;
        private Label label1;
        private LinkLabel lnk_Authorize;
        private Label label2;
        private TextBox tbox_Pin;
        private Button btn_Ok;
        private TwitterService _Tservice;
        private OAuthRequestToken _RequestToken;
        private string _ConsumerKey = "YOUR_CONSUMER_KEY";
        private string _ConsumerSecret = "YOUR_CONSUMER_SECRET";
        #endregion

        #region Constructor
        public OauthForm()
        {
            InitializeComponent();
            _Tservice = new TwitterService(_ConsumerKey, _ConsumerSecret);
            // An exception from either service call leaves the constructor, so no form is created
            // and no window shows.
            _RequestToken = _Tservice.GetRequestToken();
            lnk_Authorize.Text = _Tservice.GetAuthorizationUri(_RequestToken).ToString();
        }
        #endregion

        #region Private Methodes
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lnk_Authorize = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.tbox_Pin = new System.Windows.Forms.TextBox();
            this.btn_Ok = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.lnk_Authorize);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tbox_Pin);
            this.groupBox1.Controls.Add(this.btn_Ok);
            this.groupBox1.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(314, 118);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Login";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(294, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Open this address and allow the access:";
            // 
            // lnk_Authorize
            // 
            this.lnk_Authorize.Location = new System.Drawing.Point(10, 36);
            this.lnk_Authorize.Name = "lnk_Authorize";
            this.lnk_Authorize.Size = new System.Drawing.Size(294, 26);
            this.lnk_Authorize.TabIndex = 1;
            this.lnk_Authorize.TabStop = true;
            this.lnk_Authorize.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Lnk_AuthorizeLinkClicked);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "PIN:";
            // 
            // tbox_Pin
            // 
            this.tbox_Pin.Location = new System.Drawing.Point(13, 88);
            this.tbox_Pin.Name = "tbox_Pin";
            this.tbox_Pin.Size = new System.Drawing.Size(200, 20);
            this.tbox_Pin.TabIndex = 3;
            // 
            // btn_Ok
            // 
            this.btn_Ok.Location = new System.Drawing.Point(229, 86);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(75, 23);
            this.btn_Ok.TabIndex = 4;
            this.btn_Ok.Text = "OK";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new System.EventHandler(this.Btn_OkClick);
            // 
            // OauthForm
            // 
            this.AcceptButton = this.btn_Ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(338, 142);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OauthForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Twitter Login";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private void Lnk_AuthorizeLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens whatever the link's text holds with the system's default handler; the
            // constructor set that text to the authorization address.
            Process.Start(lnk_Authorize.Text);
        }

        private void Btn_OkClick(object sender, EventArgs e)
        {
            // The flag is set before the exchange, so it is true after OK even when the PIN is
            // refused.
            DataAccess.Instance.UserChanged = true;
            OAuthAccessToken access = _Tservice.GetAccessToken(_RequestToken, tbox_Pin.Text);
            if (access == null)
            {
                // Empty strings replace any earlier user's token and secret, so nothing from a
                // previous sign-in is left in DataAccess.
                DataAccess.Instance.Token = string.Empty;
                DataAccess.Instance.TokenSecret = string.Empty;
            }
            else
            {
                DataAccess.Instance.Token = access.Token;
                DataAccess.Instance.TokenSecret = access.TokenSecret;

                //Saving access data in the token file
                string dir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\TwitTimeMachine";
                // Does nothing when the folder exists; it is needed because WriteValue writes
                // through File.WriteAllLines, which fails on a missing folder.
                Directory.CreateDirectory(dir);
                CFileINI iniFile = new CFileINI(dir + @"\TTMtoken.ini");
                // Each WriteValue reads and rewrites the whole file, replacing the key if it is
                // present and keeping every other line.
                iniFile.WriteValue(@"TwitTimeMachine", @"Token", access.Token);
                iniFile.WriteValue(@"TwitTimeMachine", @"TokenSecret", access.TokenSecret);
                iniFile.WriteValue(@"TwitTimeMachine", @"ScreenName", access.ScreenName);
                iniFile.WriteValue(@"TwitTimeMachine", @"UserId", Convert.ToString(access.UserId));
            }
            // Closes on both paths, so callers read the outcome from DataAccess once the form is
            // gone.
            this.Close();
        }
        #endregion
    }
}
