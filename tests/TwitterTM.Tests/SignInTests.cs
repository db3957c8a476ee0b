/*
 * Drives MainForm and OauthForm on posts and saved settings prepared through the ProgramTest
 * helpers, then checks the labels, the stored INI values and the timeline that result. Each test
 * passes a responder to Answering together with the action that opens a window. Pin builds the
 * responder that types a PIN into the OAuth dialog. In these tests a PIN equal to the screen name
 * signs that user in, and "biff" is refused.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TweetSharp;
using TwitterTM;
using Xunit;

public class SignInTests : ProgramTest
{
    /// <summary>
    /// Returns a responder that fills tbox_Pin only when the form handed to it is an OauthForm and
    /// leaves every other form alone, so it can be passed to Answering even when other windows open
    /// on the way.
    /// </summary>
    private static System.Action<Form> Pin(string pin)
    {
        return dialog =>
        {
            if (dialog is OauthForm)
                Control<TextBox>(dialog, "tbox_Pin").Text = pin;
        };
    }

    [Fact]
    public void ProgramMainOpensTheMainWindowOnTheNewestDay()
    {
        Post("marty", "2011-06-01 12:00:00", "First day");
        Post("marty", "2011-06-07 12:00:00", "Roads");
        SavedData("marty", "0");
        // shown stays null until the main window is first seen with timer1 running; the null check
        // records only that first sighting, so Close is called once.
        string shown = null;
        System.Action<Form> close = window =>
        {
            // timer1 starts as the window's Load ends.
            if (window is MainForm && ((Timer)Field(window, "timer1")).Enabled && shown == null)
            {
                shown = window.Text + " " + Control<Label>(window, "lbl_Time").Text;
                window.Close();
            }
        };
        // Runs the program's entry point by reflection, so Main itself builds and shows the
        // window, and close ends the run once the text has been read.
        Answering(() => typeof(MainForm).Assembly.EntryPoint.Invoke(null, null), close);

        // The title and the newer of the two days, 2011-06-07 rather than 2011-06-01, are expected
        // together, so the window must open on the last day.
        Assert.Equal("Twitter Time Machine 2011-06-07", shown);
    }

    [Fact]
    public void FirstSignInStoresItAndDownloadsTheWholeTimeline()
    {
        Post("marty", "2011-06-01 12:00:00", "First day");
        Post("marty", "2011-06-01 13:00:00", "Flux capacitor");
        Post("marty", "2011-06-03 12:00:00", "Back from 1955");
        using (MainForm form = new MainForm())
        {
            // With no saved sign-in, showing the form is expected to bring up the OAuth dialog,
            // where marty's PIN signs marty in.
            Answering(form.Show, Pin("marty"));

            CFileINI ini = Ini();
            Assert.Equal("marty", ini.ReadValue("TwitTimeMachine", "Token", ""));
            Assert.Equal("marty", ini.ReadValue("TwitTimeMachine", "ScreenName", ""));
            Assert.Equal("1001", ini.ReadValue("TwitTimeMachine", "UserId", ""));
            Assert.Equal(new[] { "First day", "Flux capacitor", "Back from 1955" }, Texts());
            // The downloaded timeline is also written to timeline.ttm and loads back as a list of
            // the three statuses.
            Assert.Equal(3, ((List<TwitterStatus>)Load(Stored("timeline.ttm"))).Count);
            Assert.Equal("marty", Control<Label>(form, "lbl_Username").Text);
            // lbl_FirstDate holds the oldest day and lbl_Time the newest, 2011-06-01 and
            // 2011-06-03 for these posts.
            Assert.Equal("2011-06-01", Control<Label>(form, "lbl_FirstDate").Text);
            Assert.Equal("2011-06-03", Control<Label>(form, "lbl_Time").Text);
            Assert.Equal(7, Control<PictureBox>(form, "pbox_Image").Image.Width);
        }
    }

    [Fact]
    public void AWrongPinAtFirstStartEndsInAuthFailWithNothingStored()
    {
        Post("marty", "2011-06-01 12:00:00", "First day");
        using (MainForm form = new MainForm())
        {
            List<string> messages = Answering(form.Show, Pin("biff"));

            // The auth-fail notice must be the second of exactly two messages; the first one is
            // not checked.
            Assert.Equal("Auth fail! Click on Change User to Login and download your twits", messages[1]);
            Assert.Equal(2, messages.Count);
            // Nothing from the failed attempt remains: Token is empty, no timeline was loaded and
            // no TTMtoken.ini was written.
            Assert.Equal(string.Empty, DataAccess.Instance.Token);
            Assert.Empty(DataAccess.Instance.TotalTimeline);
            Assert.False(File.Exists(Stored("TTMtoken.ini")));
        }
    }

    [Fact]
    public void AStartWithUpdateOnStartupReadsTheSavedTimelineAndUpdatesIt()
    {
        Post("marty", "2011-06-01 12:00:00", "First day");
        // The second argument of SavedData decides the refresh-on-start box: "1" here shows it
        // checked, "0" elsewhere leaves it unchecked.
        SavedData("marty", "1");
        // This post is added after the save, so it can only appear if the start downloads again.
        Post("marty", "2011-06-02 12:00:00", "Written since");
        using (MainForm form = new MainForm())
        {
            Answering(form.Show, NoPosting);

            Assert.True(Control<CheckBox>(form, "chk_refreshStartup").Checked);
            Assert.Equal(new[] { "First day", "Written since" }, Texts());
            Assert.Equal("2011-06-02", Control<Label>(form, "lbl_Time").Text);
        }
    }

    [Fact]
    public void ClosingKeepsTheSettingsForTheNextStart()
    {
        Post("marty", "2011-06-01 12:00:00", "First day");
        SavedData("marty", "0");
        using (MainForm form = new MainForm())
        {
            // With refresh off and a null responder, the start is expected to show no message at
            // all.
            Assert.Empty(Answering(form.Show, null));
            Assert.False(Control<CheckBox>(form, "chk_refreshStartup").Checked);
            Control<CheckBox>(form, "chk_refreshStartup").Checked = true;
            // Closing writes the settings, so ticking the box first must store RefreshOnStart as
            // "1", with ShortRefresh also stored as "1".
            form.Close();
        }
        Assert.Equal("1", Ini().ReadValue("TwitTimeMachine", "RefreshOnStart", ""));
        Assert.Equal("1", Ini().ReadValue("TwitTimeMachine", "ShortRefresh", ""));
        using (MainForm form = new MainForm())
        {
            Assert.Empty(Answering(form.Show, NoPosting));
            Assert.True(Control<CheckBox>(form, "chk_refreshStartup").Checked);
            Control<CheckBox>(form, "chk_refreshStartup").Checked = false;
            form.Close();
        }
        // The default true would be returned for a missing key, so reading false proves the
        // unticked box was written.
        Assert.False(Ini().ReadValue("TwitTimeMachine", "RefreshOnStart", true));
    }

    [Fact]
    public void ChangeUserSignsInAnotherUserAndShowsTheirTimeline()
    {
        Post("marty", "2011-06-01 12:00:00", "First day");
        Post("emmett", "2012-01-21 12:00:00", "Great Scott");
        SavedData("marty", "0");
        using (MainForm form = new MainForm())
        {
            form.Show();
            // Lbl_ChangeUserClick is raised by reflection. "No" is given as the answer to the save
            // question that comes first, and Pin types emmett's PIN into the OAuth dialog.
            List<string> messages = Answering(() => Handle(form, "Lbl_ChangeUserClick", System.EventArgs.Empty), Pin("emmett"), "No");

            Assert.Equal("Do you want to save the current timeline?", messages[0]);
            // Only emmett's post is left, so marty's timeline is replaced and not merged.
            Assert.Equal(new[] { "Great Scott" }, Texts());
            Assert.Equal("emmett", Control<Label>(form, "lbl_Username").Text);
            Assert.Equal("2012-01-21", Control<Label>(form, "lbl_Time").Text);
            Assert.Equal("emmett", Ini().ReadValue("TwitTimeMachine", "ScreenName", ""));
        }
    }

    [Fact]
    public void ARefusedPinLeavesTheSignInEmpty()
    {
        Post("marty", "2011-06-01 12:00:00", "First day");
        // A token is set beforehand so the test can see the refused PIN clear it.
        DataAccess.Instance.Token = "marty";
        using (OauthForm form = new OauthForm())
        {
            Answering(() => form.ShowDialog(), Pin("biff"));
        }
        // Even after a refusal UserChanged is set, while Token and TokenSecret end up empty.
        Assert.True(DataAccess.Instance.UserChanged);
        Assert.Equal(string.Empty, DataAccess.Instance.Token);
        Assert.Equal(string.Empty, DataAccess.Instance.TokenSecret);
    }
}
