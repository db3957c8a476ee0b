using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TweetSharp;
using TwitterTM;
using Xunit;

public class RefreshTests : ProgramTest
{
    [Fact]
    public void UpdateAppendsTheNewPostsOnceOldestFirst()
    {
        Post("marty", "2011-06-01 12:00:00", "First day");
        SavedData("marty", "0");
        using (MainForm form = Started())
        {
            Post("marty", "2011-06-02 12:00:00", "Second");
            Post("marty", "2011-06-03 12:00:00", "Third");
            Answering(() => Handle(form, "Btn_ShortRefreshClick", EventArgs.Empty), NoPosting);
            Assert.Equal(new[] { "First day", "Second", "Third" }, Texts());
            Assert.Equal("2011-06-03", Control<Label>(form, "lbl_Time").Text);

            Answering(() => Handle(form, "Btn_ShortRefreshClick", EventArgs.Empty), NoPosting);
            Assert.Equal(new[] { "First day", "Second", "Third" }, Texts());
            Assert.Equal(3, ((List<TwitterStatus>)Load(Stored("timeline.ttm"))).Count);
        }
    }

    [Fact]
    public void UpdatePostsTheTravelNoteWhenAsked()
    {
        Post("marty", "2011-06-01 12:00:00", "First day");
        SavedData("marty", "0");
        using (MainForm form = Started())
        {
            Answering(() => Handle(form, "Btn_ShortRefreshClick", EventArgs.Empty), null);
            Assert.Equal(new[] { "First day" }, Texts());
            TwitterService service = new TwitterService("", "");
            service.AuthenticateWith("marty", "");
            Assert.StartsWith("is travelling in twitter time", service.GetUserProfile().Status.Text);
        }
    }

    [Fact]
    public void DownloadAllReadsEveryPageAfterYes()
    {
        for (int i = 0; i < 201; i++)
            Post("marty", new DateTime(2011, 6, 1, 12, 0, 0).AddHours(i).ToString("yyyy-MM-dd HH:mm:ss"), "Post " + i);
        SavedData("marty", "0");
        using (MainForm form = Started())
        {
            List<string> messages = Answering(() => Handle(form, "Btn_RefreshClick", EventArgs.Empty), NoPosting, "Yes");

            Assert.StartsWith("Warning, your timeline will be deleted", messages[0]);
            Assert.Equal(Enumerable.Range(0, 201).Select(i => "Post " + i), Texts());
            Assert.Equal(201, ((List<TwitterStatus>)Load(Stored("timeline.ttm"))).Count);
            Assert.Equal("2011-06-09", Control<Label>(form, "lbl_Time").Text);
        }
    }

    [Fact]
    public void DownloadAllAnsweredNoKeepsTheTimeline()
    {
        Post("marty", "2011-06-01 12:00:00", "First day");
        SavedData("marty", "0");
        using (MainForm form = Started())
        {
            Post("marty", "2011-06-02 12:00:00", "Second");
            Answering(() => Handle(form, "Btn_RefreshClick", EventArgs.Empty), null, "No");
            Assert.Equal(new[] { "First day" }, Texts());
        }
    }
}
