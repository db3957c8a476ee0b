/*
 * Checks what MainForm shows for four of marty's posts over three days: one day's posts chosen by
 * slider or calendar, search results, the user picture and the button hints. The constructor
 * prepares the same data for every test. Local turns the UTC post times into the local text the
 * form is expected to print, so the expectations hold in any time zone.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TwitterTM;
using Xunit;

public class ViewTests : ProgramTest
{
    public ViewTests()
    {
        Post("marty", "2011-06-01 08:15:00", "First day with the time machine");
        Post("marty", "2011-06-01 19:42:10", "The flux capacitor works");
        Post("marty", "2011-06-03 12:05:00", "Back from 1955");
        Post("marty", "2011-06-07 12:30:45", "Roads? Where we are going");
        SavedData("marty", "0");
    }

    /// <summary>
    /// Parses the text, marks it as UTC and formats it in local time, so "2011-06-01 08:15:00"
    /// becomes "2011-06-01 10:15:00" on a machine at UTC+2.
    /// </summary>
    private static string Local(string utc)
    {
        return DateTime.SpecifyKind(DateTime.Parse(utc), DateTimeKind.Utc).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
    }

    [Fact]
    public void TheSliderShowsThatDaysPostsWithTheirLocalTimes()
    {
        using (MainForm form = Started())
        {
            Control<TrackBar>(form, "tbar_Time").Value = 0;
            // Setting Value does not raise the TrackBar Scroll event in WinForms, so its handler
            // is called by reflection.
            Handle(form, "Tbar_TimeScroll", EventArgs.Empty);

            string shown = Control<RichTextBox>(form, "tbox_Tweets").Text;
            // Each post is printed as its local time, a newline, its text and a blank line.
            Assert.Equal(Local("2011-06-01 08:15:00") + "\nFirst day with the time machine\n\n" + Local("2011-06-01 19:42:10") + "\nThe flux capacitor works\n\n", shown);
            Assert.Equal("2011-06-01", Control<Label>(form, "lbl_Time").Text);
        }
    }

    [Fact]
    public void TheCalendarShowsThatDateAndMovesTheSlider()
    {
        using (MainForm form = Started())
        {
            // Setting the date alone is enough here, with no handler called by hand as the slider
            // needs.
            Control<DateTimePicker>(form, "dt_calendar").Value = new DateTime(2011, 6, 3);

            Assert.Equal(Local("2011-06-03 12:05:00") + "\nBack from 1955\n\n", Control<RichTextBox>(form, "tbox_Tweets").Text);
            Assert.Equal("2011-06-03", Control<Label>(form, "lbl_Time").Text);
            // The slider counts only days with posts: 06-01 is 0 and 06-03 is 1, where counting
            // calendar days would give 2.
            Assert.Equal(1, Control<TrackBar>(form, "tbar_Time").Value);
        }
    }

    [Fact]
    public void SearchListsEveryMatchOrNothingFoundAndWantsThreeCharacters()
    {
        using (MainForm form = Started())
        {
            RichTextBox tweets = Control<RichTextBox>(form, "tbox_Tweets");
            TextBox search = Control<TextBox>(form, "tbox_Search");
            KeyPressEventArgs enter = new KeyPressEventArgs('\r');
            // The trailing space matters: "he " matches "the" and "The" in the first two posts but
            // not "Where", so exactly two posts are listed.
            search.Text = "he ";
            Handle(form, "Tbox_SearchKeyPress", enter);
            // Handled is set, so the Enter key is consumed by the search.
            Assert.True(enter.Handled);
            Assert.Equal(Local("2011-06-01 08:15:00") + "\nFirst day with the time machine\n\n" + Local("2011-06-01 19:42:10") + "\nThe flux capacitor works\n\n", tweets.Text);

            search.Text = "Biff";
            Handle(form, "Tbox_SearchKeyPress", enter);
            // A search with no match replaces the text with the fixed "Nothing Found" line.
            Assert.Equal("\n\nNothing Found", tweets.Text);

            search.Text = "ro";
            // Two characters only raise the hint message and leave the earlier result in place.
            Assert.Equal(new[] { "Please insert at least 3 characters" }, Answering(() => Handle(form, "Tbox_SearchKeyPress", enter), null));
            Assert.Equal("\n\nNothing Found", tweets.Text);
        }
    }

    [Fact]
    public void TheUserPictureIsDownloadedSavedAndReadBackAtTheNextStart()
    {
        // Without the saved UserIcon.jpg, the picture has to be fetched and then saved.
        File.Delete(Stored("UserIcon.jpg"));
        using (MainForm form = Started())
        {
            Assert.Equal(new Size(7, 5), Control<PictureBox>(form, "pbox_Image").Image.Size);
            Assert.True(File.Exists(Stored("UserIcon.jpg")));
        }
        // The source picture is removed before the second start, so the picture shown can only
        // come from the saved copy.
        File.Delete(Path.Combine(Root, "twitter", "marty.png"));
        using (MainForm form = Started())
        {
            Assert.Equal(new Size(7, 5), Control<PictureBox>(form, "pbox_Image").Image.Size);
        }
    }

    [Fact]
    public void TheMenuButtonsAreNamedWhileTheMouseIsOverThem()
    {
        using (MainForm form = Started())
        {
            Label hint = Control<Label>(form, "lbl_btnov");
            MethodInfo enter = typeof(Control).GetMethod("OnMouseEnter", BindingFlags.NonPublic | BindingFlags.Instance);
            MethodInfo leave = typeof(Control).GetMethod("OnMouseLeave", BindingFlags.NonPublic | BindingFlags.Instance);
            // Each pair is a button name and the hint text expected while the mouse is over that
            // button.
            string[][] buttons = { new[] { "btn_ShortRefresh", "Update" }, new[] { "btn_Refresh", "Download All" }, new[] { "btn_Import", "Import timeline" }, new[] { "btn_Export", "Export timeline" } };
            foreach (string[] button in buttons)
            {
                // The protected OnMouseEnter and OnMouseLeave are invoked by reflection to raise
                // the mouse events without a real mouse.
                enter.Invoke(Control<Button>(form, button[0]), new object[] { EventArgs.Empty });
                Assert.True(hint.Visible);
                Assert.Equal(button[1], hint.Text);
                leave.Invoke(Control<Button>(form, button[0]), new object[] { EventArgs.Empty });
                Assert.False(hint.Visible);
            }
        }
    }
}
