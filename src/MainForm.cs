using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;
using TweetSharp;


namespace TwitterTM
{
	public class MainForm : Form
	{
		private int _totalday;
		
		Dictionary<int,DateTime> _dicDays = new Dictionary<int,DateTime>();
		
		public MainForm(){
			InitializeComponent();
		}

		void Btn_change_userClick(object sender, EventArgs e)
		{
		}
		void MainFormLoad(object sender, EventArgs e)
		{
			try{
				string dir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\TwitTimeMachine";
				string fil = dir + @"\TTMtoken.ini";
				bool refresh = true;

				DataAccess.Instance.ShortRefresh = true;
				
				base.Show();
				if (File.Exists(fil))
				{
					CFileINI cf = new CFileINI(fil);
					DataAccess.Instance.Token = cf.ReadValue("TwitTimeMachine", "Token", string.Empty);
					DataAccess.Instance.TokenSecret = cf.ReadValue("TwitTimeMachine", "TokenSecret", string.Empty);
					refresh = cf.ReadValue("TwitTimeMachine", "RefreshOnStart", false);
					chk_refreshStartup.Checked = refresh;
					DataAccess.Instance.ShortRefresh = cf.ReadValue("TwitTimeMachine", "ShortRefresh", false);
					ReadSavedFiles();
					PopulateUserData();
					SetSlideBar();
					PopulateDay(tbar_Time.Maximum);
					Application.DoEvents();
				}else{
					OauthForm authform = new OauthForm();
					authform.ShowDialog();
				}
				if (DataAccess.Instance.TokenSecret.Equals(string.Empty) || DataAccess.Instance.Token.Equals(string.Empty))
				{
					MessageBox.Show("Auth fail! Click on Change User to Login and download your twits",@"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					refresh = false;
				}
				if (refresh == true)
				{
					ShortRefresh();
					tbar_Time.Enabled = true;
					dt_calendar.Enabled = true; 
					RetrieveUserIcon();
					PopulateUserData();
					SetSlideBar();
					PopulateDay(tbar_Time.Maximum);
				}
				
				//Realtime updates check.
				Thread t = new Thread(T_ChekUpdate);
				t.Start();
				timer1.Enabled = true;
				timer1.Start();

			}catch(Exception ex){
				#if DEBUG
					MessageBox.Show(ex.ToString());
				#endif
			}
		}
		
		void SetSlideBar()
		{
			int lastday = -1;
			_totalday = 0;
            
         	_dicDays.Clear();
			
			tbox_Tweets.Clear();
			
			//obtain the last_tweet on each day
			foreach(TwitterStatus twit in DataAccess.Instance.TotalTimeline)
			{
				if(twit.CreatedDate.ToLocalTime().DayOfYear!=lastday)
				{
					_dicDays.Add(_totalday,twit.CreatedDate);
					lastday=twit.CreatedDate.ToLocalTime().DayOfYear;
					_totalday++;
				}
			}
			
			tbar_Time.Maximum = _totalday - 1;
			tbar_Time.Value = tbar_Time.Maximum;
			tbar_Time.Enabled = true;
			dt_calendar.Enabled = true;
		}
		void ReadSavedFiles()
		{
			string dir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\TwitTimeMachine";
			string fil1 = dir + @"\timeline.ttm";
			string fil2 = dir + @"\user.ttm";
			
			try
			{
				using (FileStream fstr = new FileStream(fil1,FileMode.Open))
				{
					BinaryFormatter bn = new BinaryFormatter();
					DataAccess.Instance.TotalTimeline.Clear();
					DataAccess.Instance.TotalTimeline = (List<TwitterStatus>)bn.Deserialize(fstr);
				}

				using (FileStream fstr2 = new FileStream(fil2,FileMode.Open))
				{
					BinaryFormatter bn = new BinaryFormatter();
					DataAccess.Instance.User = (TwitterUser)bn.Deserialize(fstr2);
				}
				
				try{
					var imageBytes= File.ReadAllBytes(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\TwitTimeMachine\UserIcon.jpg");
					ImageStream = new MemoryStream(imageBytes);
					pbox_Image.Image = Image.FromStream(ImageStream);
				}catch(Exception){
					DownloadImageImportBKG.RunWorkerAsync();
				}
				
				DataAccess.Instance.ShortRefresh = true;
			}
			catch (Exception) 
			{
				MessageBox.Show("Uh... this is an error that should not appear!", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		void PopulateDay(int TimeNumber)
		{
			try
			{
				DateTime date_f = this._dicDays[TimeNumber].ToLocalTime();
				lbl_Time.Text = date_f.ToString("yyyy-MM-dd");
				foreach(TwitterStatus twit in DataAccess.Instance.TotalTimeline)
				{
					DateTime date_t = twit.CreatedDate.ToLocalTime();
					if(date_f.ToString("yyyy-MM-dd")==date_t.ToString("yyyy-MM-dd"))
					{
						tbox_Tweets.AppendText(date_t.ToString("yyyy-MM-dd HH:mm:ss\n"));
						tbox_Tweets.AppendText(twit.Text);
						tbox_Tweets.AppendText("\n\n");
					}
				}
			}
			catch (Exception)
			{
				MessageBox.Show("Uh... this is an error that should not appear!", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}



		}
		void PopulateDay(DateTime date)
		{
			try
			{
				lbl_Time.Text = date.ToString("yyyy-MM-dd");
				
				foreach(TwitterStatus twit in DataAccess.Instance.TotalTimeline)
				{
					DateTime date_t = twit.CreatedDate.ToLocalTime();
					string selected_day = date.ToString("yyyy-MM-dd");
					string twit_day = date_t.ToString("yyyy-MM-dd");
					if (selected_day.Equals(twit_day))
					{
						tbox_Tweets.AppendText(date_t.ToString("yyyy-MM-dd HH:mm:ss\n"));
						tbox_Tweets.AppendText(twit.Text);
						tbox_Tweets.AppendText("\n\n");
					}
				}
			}
			catch (Exception)
			{
				MessageBox.Show("Uh... this is an error that should not appear!", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		void Tbar_TimeScroll(object sender, EventArgs e)
		{
			tbox_Tweets.Clear();
			PopulateDay(tbar_Time.Value);
		}
		void Dt_calendarValueChanged(object sender, EventArgs e)
		{
			tbox_Tweets.Clear();
			PopulateDay(dt_calendar.Value);
			AdjustSidebarFromDate(dt_calendar.Value);
		}
		void AdjustSidebarFromDate(DateTime date)
		{
			try{
				for(int x=0;x<_totalday;x++)
				{
					if(_dicDays[x].ToLocalTime().Date == date.Date)
					{
						tbar_Time.Value=x;
						break;
					}
				}
			}
			catch (Exception)
			{
				MessageBox.Show("Uh... this is an error that should not appear!", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		void Label3Click(object sender, EventArgs e)
		{
			Process.Start("http://torlavan.example");
		}
		//Update-on-realtime thread.
		void T_ChekUpdate(){
			Version remoteversion = null;
			string url = Properties.Settings.Default.UpdateUrl;
			XmlTextReader reader = new XmlTextReader(url);
			reader.DtdProcessing = DtdProcessing.Ignore;
			try
			{
				reader.MoveToContent();
				string elementName = "";
				if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "TwitterTimeMachine"))
				{
					while (reader.Read())
					{
						if (reader.NodeType == XmlNodeType.Element)
						{
							elementName = reader.Name;
						}
						else
						{
							if ((reader.NodeType == XmlNodeType.Text) && (reader.HasValue))
							{
								switch (elementName)
								{ 
									case "version":
										remoteversion = new Version(reader.Value);
										break;
								}
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				if (reader != null)
					reader.Close();
			}
			Version cversion = Assembly.GetExecutingAssembly().GetName().Version;
			if(cversion.CompareTo(remoteversion)<0)
			{
				DataAccess.Instance.UpdateAvaible = true;
			}
		}
		
		void Btn_RefreshClick(object sender, EventArgs e)
		{
			if (MessageBox.Show(@"Warning, your timeline will be deleted and downloaded again (3200 tweet limited), are you sure?",@"WARNING",MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
			{
				DataAccess.Instance.ShortRefresh = false;
				DataAccess.Instance.TotalTimeline.Clear();
				AskUserForm askuserform = new AskUserForm();
				askuserform.ShowDialog();
				SetSlideBar();
				PopulateDay(tbar_Time.Maximum);
				PopulateUserData();
			}
		}
		
		void MainFormFormClosing(object sender, FormClosingEventArgs e)
		{
			try{
				string dir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\TwitTimeMachine";
				string fil = dir + @"\TTMtoken.ini";

				CFileINI cf = new CFileINI(fil);
				if (chk_refreshStartup.Checked == true)
				{
					cf.WriteValue("TwitTimeMachine", "RefreshOnStart", "1");
				}else{
					cf.WriteValue("TwitTimeMachine", "RefreshOnStart", "0");
				}

				if (DataAccess.Instance.ShortRefresh == true)
				{
					cf.WriteValue("TwitTimeMachine", "ShortRefresh", "1");
				}else{
					cf.WriteValue("TwitTimeMachine", "ShortRefresh", "0");
				}

			}catch(Exception ex){
				#if DEBUG
					MessageBox.Show(ex.ToString());
				#endif
			}
			                                                                                                                                                                             
		}
		void Timer1Tick(object sender, EventArgs e)//Realtime
		{
			if(DataAccess.Instance.UpdateAvaible == true)
			{
				lbl_Update.Visible = true;
				timer1.Stop();
				timer1.Enabled = false;
			}
		}
		void Lbl_UpdateClick(object sender, EventArgs e)
		{
			Process.Start("http://torlavan.example");
		}
		
		void Btn_ShortRefreshClick(object sender, EventArgs e)
		{
			ShortRefresh();
		}
		void Btn_ExportClick(object sender, EventArgs e)
		{
			ExportUserData();	
		}
		
		void Btn_ImportClick(object sender, EventArgs e)
		{
			if (MessageBox.Show(@"Warning, the current timeline will be overwritten, are you sure?",@"WARNING",MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
			{
				openFileDialog1.DefaultExt = "ttm";
				openFileDialog1.Filter = "Twitter Time Machine (*.ttm)|*.ttm";
				openFileDialog1.AddExtension = false;
				openFileDialog1.RestoreDirectory = true;
				openFileDialog1.Title = "Select your twitter time machine saved file";
				DialogResult result = openFileDialog1.ShowDialog(); 
				// OK button was pressed.  
				if (result == DialogResult.OK) { 
					FileStream fstr = new FileStream(openFileDialog1.FileName, FileMode.Open);
                	BinaryFormatter bn = new BinaryFormatter();
                	bn.Binder = new TtmBinder();
                	ttm ttmdata = new ttm();
                	try {
                		ttmdata = (ttm)bn.Deserialize(fstr);
                	} catch (Exception) {
                		MessageBox.Show("Uh... Error reading the file!", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                		return;
                	} finally {
                		fstr.Close();
                	}
                	
                	//Cleaning data
                	DataAccess.Instance.TotalTimeline.Clear();
                	DataAccess.Instance.User = null;

                	//Setting data
                	DataAccess.Instance.TotalTimeline = ttmdata.TimelineData;
                	DataAccess.Instance.User = ttmdata.UserData;
                	DataAccess.Instance.TokenSecret = ttmdata.UserTokenSecret;
                	DataAccess.Instance.Token = ttmdata.UserToken;
					
					//Saving access data in the token file
					string dir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\TwitTimeMachine";
					string fil = dir + @"\TTMtoken.ini";
					
					CFileINI iniFile = new CFileINI(fil);
					iniFile.WriteValue(@"TwitTimeMachine", @"Token", DataAccess.Instance.Token);
					iniFile.WriteValue(@"TwitTimeMachine", @"TokenSecret", DataAccess.Instance.TokenSecret);
					iniFile.WriteValue(@"TwitTimeMachine", @"ScreenName", DataAccess.Instance.User.ScreenName);
					iniFile.WriteValue(@"TwitTimeMachine", @"UserId", Convert.ToString(DataAccess.Instance.User.Id));
					
				   	//Update the UI.
                	SetSlideBar();
					PopulateUserData();
					DownloadImageImportBKG.RunWorkerAsync();
					PopulateDay(tbar_Time.Maximum);
					SaveTimelineAndUser();
				} 
				
			}

		}
		void ShortRefresh()
		{
			if (DataAccess.Instance.ShortRefresh == true)
			{
				AskUserForm askuserform = new AskUserForm();
				askuserform.ShowDialog();
				SetSlideBar();
				PopulateDay(tbar_Time.Maximum);
				PopulateUserData();
			}
		}
		void ExportUserData()
		{
			ttm save_data = new ttm();
			
			save_data.TimelineData = DataAccess.Instance.TotalTimeline;
			save_data.UserData = DataAccess.Instance.User;
			save_data.UserToken = DataAccess.Instance.Token;
			save_data.UserTokenSecret = DataAccess.Instance.TokenSecret;

			saveFileDialog1.DefaultExt = "ttm";
			saveFileDialog1.Filter = "Twitter Time Machine (*.ttm)|*.ttm";
			saveFileDialog1.AddExtension = false;
			saveFileDialog1.RestoreDirectory = true;
			saveFileDialog1.Title = "Where do you want to save the file?";
			string path;
			DialogResult result = saveFileDialog1.ShowDialog();  
			if (result == DialogResult.OK)
			{
				path =saveFileDialog1.FileName;
				FileStream fstr = new FileStream(path,FileMode.Create);
				BinaryFormatter bn = new BinaryFormatter();     
				try {
					bn.Serialize(fstr, save_data);
				} catch (Exception) {
					MessageBox.Show("Uh... Error saving the file!", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				} finally {
					fstr.Close();
				}
				MessageBox.Show("File Saved!",@"Done",MessageBoxButtons.OK); 		
			}
    	}
		MemoryStream ImageStream;
		void PopulateUserData()
		{
			// A failed download leaves no user, and an account may have no posts.
			if (DataAccess.Instance.User == null)
				return;
			lbl_Username.Text = DataAccess.Instance.User.ScreenName;
			
			lbl_FirstDate.Text = DataAccess.Instance.TotalTimeline.Count == 0 ? string.Empty : DataAccess.Instance.TotalTimeline[0].CreatedDate.ToString("yyyy-MM-dd");
			lbl_CreationDate_str.Text = DataAccess.Instance.User.CreatedDate.ToString("yyyy-MM-dd");
			lbl_FirstTweet_str.Text = DataAccess.Instance.TotalTimeline.Count == 0 ? string.Empty : DataAccess.Instance.TotalTimeline[0].CreatedDate.ToString("yyyy-MM-dd HH:mm:ss");
		}
		void SaveTimelineAndUser()
		{

			string dir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\TwitTimeMachine";
			string fil1 = dir + @"\timeline.ttm";
			string fil2 = dir + @"\user.ttm";

			try
			{
				using (FileStream fstr = new FileStream(fil1,FileMode.Create))
				{
					BinaryFormatter bn = new BinaryFormatter();
					bn.Serialize(fstr,DataAccess.Instance.TotalTimeline);
				}

				using (FileStream fstr2 = new FileStream(fil2,FileMode.Create))
				{
					BinaryFormatter bn2 = new BinaryFormatter();
					bn2.Serialize(fstr2,DataAccess.Instance.User);
				}
			}
			catch (Exception) 
			{
				MessageBox.Show("Uh... this is an error that should not appear!", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		public void RetrieveUserIcon()
		{
            try
            {
            	string imageUrl = DataAccess.Instance.User.ProfileImageUrl;
            	System.Net.WebRequest request = System.Net.WebRequest.Create(imageUrl);
            	System.Net.WebResponse response = request.GetResponse();

            	Image image = Image.FromStream(response.GetResponseStream());
				pbox_Image.Image=image;
				string savePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\TwitTimeMachine\UserIcon.jpg";
				image.Save(savePath);

            }
            catch (Exception) 
			{
				MessageBox.Show("Uh... Error saving the image!", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		Image UserImportedImage;
		void RetrieveUserIconForImport()
		{
            try
            {
            	string imageUrl = DataAccess.Instance.User.ProfileImageUrl;
            	System.Net.WebRequest request = System.Net.WebRequest.Create(imageUrl);
            	System.Net.WebResponse response = request.GetResponse();

            	UserImportedImage = Image.FromStream(response.GetResponseStream());

				string savePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\TwitTimeMachine\UserIcon.jpg";
				UserImportedImage.Save(savePath);

            }
            catch (Exception) 
			{
				MessageBox.Show("Uh... Error saving the image!", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		void Lbl_ChangeUserClick(object sender, EventArgs e)
		{
			try
			{
				if (MessageBox.Show(@"Do you want to save the current timeline?",@"Save?",MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
				{
					ExportUserData();
				}
				DataAccess.Instance.UserChanged = false;
				OauthForm authform = new OauthForm();
				authform.ShowDialog();
				if(DataAccess.Instance.UserChanged == true)
				{
					if (DataAccess.Instance.TokenSecret.Equals(string.Empty) || DataAccess.Instance.Token.Equals(string.Empty))
					{
						MessageBox.Show("Auth fail, Please Try again",@"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						Environment.Exit(0);
					}else{
						DataAccess.Instance.TotalTimeline.Clear();
						DataAccess.Instance.User = null;
						AskUserForm askuserform = new AskUserForm();
						askuserform.ShowDialog();
						chk_refreshStartup.Checked = true;
						RetrieveUserIcon();
						PopulateUserData();
						SetSlideBar();
						PopulateDay(tbar_Time.Maximum);
						SaveTimelineAndUser();
					}
				}
			}
			catch (Exception)
			{
				MessageBox.Show("Auth error!", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		#region FormMisc
		
		void Btn_ShortRefreshMouseHover(object sender, EventArgs e)
		{
			lbl_btnov.Text = "Update";
			lbl_btnov.Visible = true;
		}
		void GroupBox6MouseHover(object sender, EventArgs e)
		{
			lbl_btnov.Visible = false;
		}
		void Btn_RefreshMouseHover(object sender, EventArgs e)
		{
			lbl_btnov.Text = "Download All";
			lbl_btnov.Visible = true;
		}
		void Btn_ImportMouseHover(object sender, EventArgs e)
		{
			lbl_btnov.Text = "Import timeline";
			lbl_btnov.Visible = true;
		}
		void Btn_ExportMouseHover(object sender, EventArgs e)
		{
			lbl_btnov.Text = "Export timeline";
			lbl_btnov.Visible = true;
		}
		void Btn_ShortRefreshMouseLeave(object sender, System.EventArgs e)
		{
			lbl_btnov.Visible = false;
		}
		void Btn_RefreshMouseLeave(object sender, System.EventArgs e)
		{
			lbl_btnov.Visible = false;
		}
		void Btn_ImportMouseLeave(object sender, EventArgs e)
		{
			lbl_btnov.Visible = false;
		}
		void Btn_ExportMouseLeave(object sender, EventArgs e)
		{
			lbl_btnov.Visible = false;
		}
		#endregion
	
		void DownloadImageImportBKGDoWork(object sender, DoWorkEventArgs e)
		{
			RetrieveUserIconForImport();
		}
		void DownloadImageImportBKGRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			pbox_Image.Image=UserImportedImage;
		}
		void Tbox_SearchKeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r') 
			{
				e.Handled = true;
				if(tbox_Search.Text.Length<3){
					MessageBox.Show("Please insert at least 3 characters",@"Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				tbox_Tweets.Clear();
				bool found = false;
				foreach(TwitterStatus twit in DataAccess.Instance.TotalTimeline)
				{
					if(twit.Text.Contains(tbox_Search.Text))
					{
						tbox_Tweets.AppendText(twit.CreatedDate.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss\n"));
						tbox_Tweets.AppendText(twit.Text);
						tbox_Tweets.AppendText("\n\n");
						found = true;
					}
				}
				if(found == false)
				{
					tbox_Tweets.AppendText("\n\nNothing Found");
				}
			}
		}
		void Tbox_SearchKeyDown(object sender, KeyEventArgs e)
		{

		}

		#region Windows Forms Designer generated code
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TrackBar tbar_Time;
		private System.Windows.Forms.RichTextBox tbox_Tweets;
		private System.Windows.Forms.Label lbl_Time;
		private System.Windows.Forms.DateTimePicker dt_calendar;
		private System.Windows.Forms.Label lbl_FirstDate;
		private System.Windows.Forms.Label lbl_Today;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label lbl_FirstTweet_str;
		private System.Windows.Forms.Label lbl_FirstTweet;
		private System.Windows.Forms.Label lbl_Username;
		private System.Windows.Forms.Label lbl_CreationDate_str;
		private System.Windows.Forms.Label lbl_CreationDate;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lbl_Update;
		private System.Windows.Forms.PictureBox pbox_Image;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Button btn_Refresh;
		private System.Windows.Forms.CheckBox chk_refreshStartup;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Button btn_ShortRefresh;
		private System.Windows.Forms.Button btn_Export;
		private System.Windows.Forms.Button btn_Import;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Label lbl_btnov;
		private System.Windows.Forms.Label lbl_ChangeUser;
		private System.ComponentModel.BackgroundWorker DownloadImageImportBKG;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox tbox_Search;

		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tbox_Tweets = new System.Windows.Forms.RichTextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lbl_Update = new System.Windows.Forms.Label();
			this.lbl_FirstDate = new System.Windows.Forms.Label();
			this.lbl_Today = new System.Windows.Forms.Label();
			this.lbl_Time = new System.Windows.Forms.Label();
			this.tbar_Time = new System.Windows.Forms.TrackBar();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.lbl_ChangeUser = new System.Windows.Forms.Label();
			this.lbl_CreationDate_str = new System.Windows.Forms.Label();
			this.lbl_CreationDate = new System.Windows.Forms.Label();
			this.lbl_FirstTweet_str = new System.Windows.Forms.Label();
			this.lbl_FirstTweet = new System.Windows.Forms.Label();
			this.pbox_Image = new System.Windows.Forms.PictureBox();
			this.lbl_Username = new System.Windows.Forms.Label();
			this.dt_calendar = new System.Windows.Forms.DateTimePicker();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tbox_Search = new System.Windows.Forms.TextBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.lbl_btnov = new System.Windows.Forms.Label();
			this.btn_Export = new System.Windows.Forms.Button();
			this.btn_Refresh = new System.Windows.Forms.Button();
			this.btn_Import = new System.Windows.Forms.Button();
			this.btn_ShortRefresh = new System.Windows.Forms.Button();
			this.chk_refreshStartup = new System.Windows.Forms.CheckBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.DownloadImageImportBKG = new System.ComponentModel.BackgroundWorker();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbar_Time)).BeginInit();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbox_Image)).BeginInit();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.tbox_Tweets);
			this.groupBox1.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(12, 150);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(640, 429);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Twits";
			// 
			// tbox_Tweets
			// 
			this.tbox_Tweets.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbox_Tweets.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tbox_Tweets.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbox_Tweets.Location = new System.Drawing.Point(13, 19);
			this.tbox_Tweets.Name = "tbox_Tweets";
			this.tbox_Tweets.ReadOnly = true;
			this.tbox_Tweets.Size = new System.Drawing.Size(615, 404);
			this.tbox_Tweets.TabIndex = 0;
			this.tbox_Tweets.Text = "";
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.lbl_Update);
			this.groupBox2.Controls.Add(this.lbl_FirstDate);
			this.groupBox2.Controls.Add(this.lbl_Today);
			this.groupBox2.Controls.Add(this.lbl_Time);
			this.groupBox2.Controls.Add(this.tbar_Time);
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox2.Location = new System.Drawing.Point(13, 13);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(640, 131);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Time Machine 0.3.3";
			// 
			// lbl_Update
			// 
			this.lbl_Update.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lbl_Update.AutoSize = true;
			this.lbl_Update.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lbl_Update.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_Update.Location = new System.Drawing.Point(530, 16);
			this.lbl_Update.Name = "lbl_Update";
			this.lbl_Update.Size = new System.Drawing.Size(97, 13);
			this.lbl_Update.TabIndex = 4;
			this.lbl_Update.Text = "Update Avaible!";
			this.lbl_Update.Visible = false;
			this.lbl_Update.Click += new System.EventHandler(this.Lbl_UpdateClick);
			// 
			// lbl_FirstDate
			// 
			this.lbl_FirstDate.AutoSize = true;
			this.lbl_FirstDate.Location = new System.Drawing.Point(9, 106);
			this.lbl_FirstDate.Name = "lbl_FirstDate";
			this.lbl_FirstDate.Size = new System.Drawing.Size(31, 13);
			this.lbl_FirstDate.TabIndex = 3;
			this.lbl_FirstDate.Text = "Past";
			// 
			// lbl_Today
			// 
			this.lbl_Today.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lbl_Today.AutoSize = true;
			this.lbl_Today.Location = new System.Drawing.Point(584, 106);
			this.lbl_Today.Name = "lbl_Today";
			this.lbl_Today.Size = new System.Drawing.Size(37, 13);
			this.lbl_Today.TabIndex = 2;
			this.lbl_Today.Text = "Today";
			// 
			// lbl_Time
			// 
			this.lbl_Time.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lbl_Time.AutoSize = true;
			this.lbl_Time.Font = new System.Drawing.Font("Consolas", 22.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_Time.Location = new System.Drawing.Point(209, 19);
			this.lbl_Time.Name = "lbl_Time";
			this.lbl_Time.Size = new System.Drawing.Size(223, 36);
			this.lbl_Time.TabIndex = 1;
			this.lbl_Time.Text = "Not Logged In";
			// 
			// tbar_Time
			// 
			this.tbar_Time.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbar_Time.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.tbar_Time.Enabled = false;
			this.tbar_Time.Location = new System.Drawing.Point(22, 58);
			this.tbar_Time.Maximum = 100;
			this.tbar_Time.Name = "tbar_Time";
			this.tbar_Time.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.tbar_Time.RightToLeftLayout = true;
			this.tbar_Time.Size = new System.Drawing.Size(597, 45);
			this.tbar_Time.TabIndex = 0;
			this.tbar_Time.Scroll += new System.EventHandler(this.Tbar_TimeScroll);
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox3.Controls.Add(this.lbl_ChangeUser);
			this.groupBox3.Controls.Add(this.lbl_CreationDate_str);
			this.groupBox3.Controls.Add(this.lbl_CreationDate);
			this.groupBox3.Controls.Add(this.lbl_FirstTweet_str);
			this.groupBox3.Controls.Add(this.lbl_FirstTweet);
			this.groupBox3.Controls.Add(this.pbox_Image);
			this.groupBox3.Controls.Add(this.lbl_Username);
			this.groupBox3.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox3.Location = new System.Drawing.Point(661, 128);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(179, 191);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "User informations";
			// 
			// lbl_ChangeUser
			// 
			this.lbl_ChangeUser.AutoSize = true;
			this.lbl_ChangeUser.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lbl_ChangeUser.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_ChangeUser.Location = new System.Drawing.Point(69, 45);
			this.lbl_ChangeUser.Name = "lbl_ChangeUser";
			this.lbl_ChangeUser.Size = new System.Drawing.Size(73, 13);
			this.lbl_ChangeUser.TabIndex = 16;
			this.lbl_ChangeUser.Text = "Change User";
			this.lbl_ChangeUser.Click += new System.EventHandler(this.Lbl_ChangeUserClick);
			// 
			// lbl_CreationDate_str
			// 
			this.lbl_CreationDate_str.AutoSize = true;
			this.lbl_CreationDate_str.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_CreationDate_str.Location = new System.Drawing.Point(7, 129);
			this.lbl_CreationDate_str.Name = "lbl_CreationDate_str";
			this.lbl_CreationDate_str.Size = new System.Drawing.Size(56, 15);
			this.lbl_CreationDate_str.TabIndex = 15;
			this.lbl_CreationDate_str.Text = "waiting";
			// 
			// lbl_CreationDate
			// 
			this.lbl_CreationDate.AutoSize = true;
			this.lbl_CreationDate.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_CreationDate.Location = new System.Drawing.Point(7, 114);
			this.lbl_CreationDate.Name = "lbl_CreationDate";
			this.lbl_CreationDate.Size = new System.Drawing.Size(105, 15);
			this.lbl_CreationDate.TabIndex = 14;
			this.lbl_CreationDate.Text = "Creation Date:";
			// 
			// lbl_FirstTweet_str
			// 
			this.lbl_FirstTweet_str.AutoSize = true;
			this.lbl_FirstTweet_str.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_FirstTweet_str.Location = new System.Drawing.Point(6, 168);
			this.lbl_FirstTweet_str.Name = "lbl_FirstTweet_str";
			this.lbl_FirstTweet_str.Size = new System.Drawing.Size(56, 15);
			this.lbl_FirstTweet_str.TabIndex = 7;
			this.lbl_FirstTweet_str.Text = "waiting";
			// 
			// lbl_FirstTweet
			// 
			this.lbl_FirstTweet.AutoSize = true;
			this.lbl_FirstTweet.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_FirstTweet.Location = new System.Drawing.Point(6, 154);
			this.lbl_FirstTweet.Name = "lbl_FirstTweet";
			this.lbl_FirstTweet.Size = new System.Drawing.Size(91, 15);
			this.lbl_FirstTweet.TabIndex = 6;
			this.lbl_FirstTweet.Text = "First Tweet:";
			// 
			// pbox_Image
			// 
			this.pbox_Image.Location = new System.Drawing.Point(10, 45);
			this.pbox_Image.Name = "pbox_Image";
			this.pbox_Image.Size = new System.Drawing.Size(53, 56);
			this.pbox_Image.TabIndex = 5;
			this.pbox_Image.TabStop = false;
			// 
			// lbl_Username
			// 
			this.lbl_Username.AutoSize = true;
			this.lbl_Username.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_Username.Location = new System.Drawing.Point(6, 23);
			this.lbl_Username.Name = "lbl_Username";
			this.lbl_Username.Size = new System.Drawing.Size(81, 19);
			this.lbl_Username.TabIndex = 4;
			this.lbl_Username.Text = "UserName";
			// 
			// dt_calendar
			// 
			this.dt_calendar.Cursor = System.Windows.Forms.Cursors.Default;
			this.dt_calendar.Enabled = false;
			this.dt_calendar.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dt_calendar.Location = new System.Drawing.Point(19, 37);
			this.dt_calendar.Name = "dt_calendar";
			this.dt_calendar.Size = new System.Drawing.Size(140, 20);
			this.dt_calendar.TabIndex = 1;
			this.dt_calendar.ValueChanged += new System.EventHandler(this.Dt_calendarValueChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(16, 21);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(79, 13);
			this.label4.TabIndex = 4;
			this.label4.Text = "Select date:";
			// 
			// groupBox4
			// 
			this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox4.Controls.Add(this.label2);
			this.groupBox4.Controls.Add(this.tbox_Search);
			this.groupBox4.Controls.Add(this.label4);
			this.groupBox4.Controls.Add(this.dt_calendar);
			this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox4.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox4.Location = new System.Drawing.Point(660, 13);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(178, 109);
			this.groupBox4.TabIndex = 3;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "1.21GW 88mph";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 63);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(49, 13);
			this.label2.TabIndex = 6;
			this.label2.Text = "Search:";
			// 
			// tbox_Search
			// 
			this.tbox_Search.Location = new System.Drawing.Point(19, 79);
			this.tbox_Search.Name = "tbox_Search";
			this.tbox_Search.Size = new System.Drawing.Size(140, 20);
			this.tbox_Search.TabIndex = 5;
			this.tbox_Search.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Tbox_SearchKeyDown);
			this.tbox_Search.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Tbox_SearchKeyPress);
			// 
			// groupBox5
			// 
			this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox5.Controls.Add(this.label3);
			this.groupBox5.Controls.Add(this.label1);
			this.groupBox5.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox5.Location = new System.Drawing.Point(660, 521);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(180, 58);
			this.groupBox5.TabIndex = 4;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Follow Me!";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label3.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(8, 39);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(91, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "www.torlavan.example";
			this.label3.Click += new System.EventHandler(this.Label3Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 21);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(115, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "twitter.com/Gardarix";
			// 
			// groupBox6
			// 
			this.groupBox6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox6.Controls.Add(this.lbl_btnov);
			this.groupBox6.Controls.Add(this.btn_Export);
			this.groupBox6.Controls.Add(this.btn_Refresh);
			this.groupBox6.Controls.Add(this.btn_Import);
			this.groupBox6.Controls.Add(this.btn_ShortRefresh);
			this.groupBox6.Controls.Add(this.chk_refreshStartup);
			this.groupBox6.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox6.Location = new System.Drawing.Point(660, 325);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(180, 190);
			this.groupBox6.TabIndex = 5;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Menu";
			this.groupBox6.MouseHover += new System.EventHandler(this.GroupBox6MouseHover);
			// 
			// lbl_btnov
			// 
			this.lbl_btnov.Location = new System.Drawing.Point(11, 165);
			this.lbl_btnov.Name = "lbl_btnov";
			this.lbl_btnov.Size = new System.Drawing.Size(161, 21);
			this.lbl_btnov.TabIndex = 7;
			this.lbl_btnov.Text = "open";
			this.lbl_btnov.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbl_btnov.Visible = false;
			// 
			// btn_Export
			// 
			this.btn_Export.Image = ((System.Drawing.Image)(resources.GetObject("btn_Export.Image")));
			this.btn_Export.Location = new System.Drawing.Point(92, 107);
			this.btn_Export.Name = "btn_Export";
			this.btn_Export.Size = new System.Drawing.Size(80, 55);
			this.btn_Export.TabIndex = 4;
			this.btn_Export.UseVisualStyleBackColor = true;
			this.btn_Export.Click += new System.EventHandler(this.Btn_ExportClick);
			this.btn_Export.MouseEnter += new System.EventHandler(this.Btn_ExportMouseHover);
			this.btn_Export.MouseLeave += new System.EventHandler(this.Btn_ExportMouseLeave);
			this.btn_Export.MouseHover += new System.EventHandler(this.Btn_ExportMouseHover);
			// 
			// btn_Refresh
			// 
			this.btn_Refresh.Image = ((System.Drawing.Image)(resources.GetObject("btn_Refresh.Image")));
			this.btn_Refresh.Location = new System.Drawing.Point(92, 44);
			this.btn_Refresh.Name = "btn_Refresh";
			this.btn_Refresh.Size = new System.Drawing.Size(80, 55);
			this.btn_Refresh.TabIndex = 1;
			this.btn_Refresh.UseVisualStyleBackColor = true;
			this.btn_Refresh.Click += new System.EventHandler(this.Btn_RefreshClick);
			this.btn_Refresh.MouseEnter += new System.EventHandler(this.Btn_RefreshMouseHover);
			this.btn_Refresh.MouseLeave += new System.EventHandler(this.Btn_RefreshMouseLeave);
			this.btn_Refresh.MouseHover += new System.EventHandler(this.Btn_RefreshMouseHover);
			// 
			// btn_Import
			// 
			this.btn_Import.Image = ((System.Drawing.Image)(resources.GetObject("btn_Import.Image")));
			this.btn_Import.Location = new System.Drawing.Point(9, 107);
			this.btn_Import.Name = "btn_Import";
			this.btn_Import.Size = new System.Drawing.Size(77, 55);
			this.btn_Import.TabIndex = 3;
			this.btn_Import.UseVisualStyleBackColor = true;
			this.btn_Import.Click += new System.EventHandler(this.Btn_ImportClick);
			this.btn_Import.MouseEnter += new System.EventHandler(this.Btn_ImportMouseHover);
			this.btn_Import.MouseLeave += new System.EventHandler(this.Btn_ImportMouseLeave);
			this.btn_Import.MouseHover += new System.EventHandler(this.Btn_ImportMouseHover);
			// 
			// btn_ShortRefresh
			// 
			this.btn_ShortRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btn_ShortRefresh.Image")));
			this.btn_ShortRefresh.Location = new System.Drawing.Point(9, 44);
			this.btn_ShortRefresh.Name = "btn_ShortRefresh";
			this.btn_ShortRefresh.Size = new System.Drawing.Size(76, 55);
			this.btn_ShortRefresh.TabIndex = 2;
			this.btn_ShortRefresh.UseVisualStyleBackColor = true;
			this.btn_ShortRefresh.Click += new System.EventHandler(this.Btn_ShortRefreshClick);
			this.btn_ShortRefresh.MouseEnter += new System.EventHandler(this.Btn_ShortRefreshMouseHover);
			this.btn_ShortRefresh.MouseLeave += new System.EventHandler(this.Btn_ShortRefreshMouseLeave);
			this.btn_ShortRefresh.MouseHover += new System.EventHandler(this.Btn_ShortRefreshMouseHover);
			// 
			// chk_refreshStartup
			// 
			this.chk_refreshStartup.AutoSize = true;
			this.chk_refreshStartup.Location = new System.Drawing.Point(9, 21);
			this.chk_refreshStartup.Name = "chk_refreshStartup";
			this.chk_refreshStartup.Size = new System.Drawing.Size(128, 17);
			this.chk_refreshStartup.TabIndex = 0;
			this.chk_refreshStartup.Text = "Update on startup";
			this.chk_refreshStartup.UseVisualStyleBackColor = true;
			// 
			// timer1
			// 
			this.timer1.Interval = 10000;
			this.timer1.Tick += new System.EventHandler(this.Timer1Tick);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// DownloadImageImportBKG
			// 
			this.DownloadImageImportBKG.DoWork += new System.ComponentModel.DoWorkEventHandler(this.DownloadImageImportBKGDoWork);
			this.DownloadImageImportBKG.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.DownloadImageImportBKGRunWorkerCompleted);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(858, 602);
			this.Controls.Add(this.groupBox6);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(866, 629);
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Twitter Time Machine";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFormFormClosing);
			this.Load += new System.EventHandler(this.MainFormLoad);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbar_Time)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbox_Image)).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

	}
}
