/*
 * Drives MainForm's export and import handlers through their file dialogs, with ProgramTest
 * clicking each dialog. One test checks that a round trip restores the timeline, the user and the
 * sign-in. The other checks that a file holding another serialized type is refused without its
 * deserialization callback ever running.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using TweetSharp;
using TwitterTM;
using Xunit;

public class FileTests : ProgramTest
{
    [Fact]
    public void AnExportedTimelineImportsAgainWithItsUserAndSignIn()
    {
        Post("marty", "2011-06-01 12:00:00", "First day");
        Post("marty", "2011-06-03 12:00:00", "Back from 1955");
        SavedData("marty", "0");
        string export = Path.Combine(Root, "marty.ttm");
        using (MainForm form = Started())
        {
            ((FileDialog)Field(form, "saveFileDialog1")).FileName = export;
            // The save dialog already has its file name, so answering Save exports. The two
            // messages are the save prompt and the success notice.
            Assert.Equal(new[] { "Where do you want to save the file?", "File Saved!" }, Answering(() => Handle(form, "Btn_ExportClick", EventArgs.Empty), null, "Save"));

            // The in-memory state and the stored token are swapped for other values, so the checks
            // after the import pass only if the file's contents replace them.
            DataAccess.Instance.TotalTimeline = new List<TwitterStatus>();
            DataAccess.Instance.User = new TwitterUser();
            DataAccess.Instance.Token = "other";
            Ini().WriteValue("TwitTimeMachine", "Token", "other");
            ((FileDialog)Field(form, "openFileDialog1")).FileName = export;
            // Import warns first (answered Yes), then opens the file dialog (answered Open).
            // PictureLoaded waits for the background picture download so that the labels are
            // settled before the checks.
            List<string> messages = Answering(() => { Handle(form, "Btn_ImportClick", EventArgs.Empty); PictureLoaded(form); }, null, "Yes", "Open");

            Assert.StartsWith("Warning, the current timeline will be overwritten", messages[0]);
            Assert.Equal(new[] { "First day", "Back from 1955" }, Texts());
            Assert.Equal("marty", DataAccess.Instance.User.ScreenName);
            Assert.Equal("marty", DataAccess.Instance.Token);
            Assert.Equal("secret", DataAccess.Instance.TokenSecret);
            // Import also writes the sign-in back into TTMtoken.ini and saves the timeline to
            // timeline.ttm. UserId 1001 is the id that Post gives a new account.
            Assert.Equal("marty", Ini().ReadValue("TwitTimeMachine", "Token", ""));
            Assert.Equal("1001", Ini().ReadValue("TwitTimeMachine", "UserId", ""));
            Assert.Equal(2, ((List<TwitterStatus>)Load(Stored("timeline.ttm"))).Count);
            // The label shows the date of the newest imported post, 3 June.
            Assert.Equal("2011-06-03", Control<Label>(form, "lbl_Time").Text);
            Assert.Equal(2, messages.Count);
        }
    }

    /// <summary>
    /// A serializable type from the test assembly, outside both the program's and TweetSharp's
    /// assemblies. Its OnDeserialized callback records whether the formatter ever built one.
    /// </summary>
    [Serializable]
    public class Other
    {
        public static bool Read;

        [OnDeserialized]
        private void Done(StreamingContext context)
        {
            Read = true;
        }
    }

    [Fact]
    public void ImportReadsNoOtherRecordsAndKeepsTheTimeline()
    {
        Post("marty", "2011-06-01 12:00:00", "First day");
        SavedData("marty", "0");
        string file = Path.Combine(Root, "other.ttm");
        Save(file, new Other());
        using (MainForm form = Started())
        {
            ((FileDialog)Field(form, "openFileDialog1")).FileName = file;
            List<string> messages = Answering(() => Handle(form, "Btn_ImportClick", EventArgs.Empty), null, "Yes", "Open");

            // The first two messages come from the overwrite warning and the file dialog, and the
            // third is the read error.
            Assert.Equal("Uh... Error reading the file!", messages[2]);
            Assert.False(Other.Read);
            Assert.Equal(new[] { "First day" }, Texts());
        }
    }
}
