/*
 * Checks that the update label appears only when the update feed names a newer version, using a
 * local XML file as the feed. T_ChekUpdate and then Timer1Tick are called directly, and timer1
 * must stay enabled exactly when nothing is shown.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TwitterTM;
using Xunit;

public class UpdateCheckTests : ProgramTest
{
    [Theory]
    [InlineData("9.9.9", true)]
    [InlineData("0.1", false)]
    [InlineData(null, false)]
    public void OnlyAFeedOfANewerVersionShowsUpdateAvaible(string version, bool shown)
    {
        Post("marty", "2011-06-01 12:00:00", "First day");
        SavedData("marty", "0");
        string feed = Path.Combine(Root, "updates.xml");
        // For null no file is written, so the check has to meet a missing feed and show nothing.
        if (version != null)
            File.WriteAllText(feed, "<?xml version=\"1.0\"?>\n<TwitterTimeMachine><version>" + version + "</version><url>http://timemachine.example</url></TwitterTimeMachine>");
        SetUpdateUrl(feed);
        using (MainForm form = Started())
        {
            form.GetType().GetMethod("T_ChekUpdate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, null);
            // The tick comes after the check so that it sees the check's result.
            Handle(form, "Timer1Tick", EventArgs.Empty);

            Assert.Equal(shown, Control<Label>(form, "lbl_Update").Visible);
            Assert.Equal(!shown, ((Timer)Field(form, "timer1")).Enabled);
        }
    }
}
