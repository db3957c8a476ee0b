/*
 * Exercises MainForm's Update handler (Btn_ShortRefreshClick) and Download All handler
 * (Btn_RefreshClick) against the accounts folder that ProgramTest sets up. Each test checks the
 * timeline in DataAccess, the saved timeline.ttm and the labels. Every test first writes posts and
 * the saved state of an earlier sign-in, then starts the window. It then changes the account on
 * disk before calling a handler, while Answering clicks through the dialogs. NoPosting unchecks
 * the travel note, so the handler adds no post of its own to the account.
 */
using System;
using System.Collections.Generic;
using System.IO;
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
            // Update fetches only the posts newer than the saved ones and appends them oldest
            // first; the label follows the newest date, 3 June.
            Answering(() => Handle(form, "Btn_ShortRefreshClick", EventArgs.Empty), NoPosting);
            Assert.Equal(new[] { "First day", "Second", "Third" }, Texts());
            Assert.Equal("2011-06-03", Control<Label>(form, "lbl_Time").Text);

            // A second Update with nothing new still leaves three posts, so nothing is appended
            // twice, and the saved file agrees.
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
            // With prepare null, the checkbox stays as the dialog shows it, and the timeline still
            // holds only the saved post.
            Answering(() => Handle(form, "Btn_ShortRefreshClick", EventArgs.Empty), null);
            Assert.Equal(new[] { "First day" }, Texts());
            TwitterService service = new TwitterService("", "");
            service.AuthenticateWith("marty", "");
            // The travel note is now the account's newest post, which GetUserProfile puts in
            // Status.
            Assert.StartsWith("is travelling in twitter time", service.GetUserProfile().Status.Text);
        }
    }

    [Fact]
    public void DownloadAllReadsEveryPageAfterYes()
    {
        // Posts go one an hour from 1 June 12:00, so the last one, Post 200, falls 200 hours later
        // on 9 June at 20:00, the date the label must show.
        for (int i = 0; i < 201; i++)
            Post("marty", new DateTime(2011, 6, 1, 12, 0, 0).AddHours(i).ToString("yyyy-MM-dd HH:mm:ss"), "Post " + i);
        SavedData("marty", "0");
        using (MainForm form = Started())
        {
            List<string> messages = Answering(() => Handle(form, "Btn_RefreshClick", EventArgs.Empty), NoPosting, "Yes");

            // Download All first warns that the timeline will be deleted; Yes lets it go on, and
            // all 201 posts come back oldest first.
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
            // Answering No keeps the saved timeline, so the post added after start never reaches
            // it.
            Answering(() => Handle(form, "Btn_RefreshClick", EventArgs.Empty), null, "No");
            Assert.Equal(new[] { "First day" }, Texts());
        }
    }

    [Fact]
    public void UpdateReadsEveryPageOfNewPosts()
    {
        Post("marty", "2011-06-01 12:00:00", "First day");
        SavedData("marty", "0");
        using (MainForm form = Started())
        {
            // 250 new posts share one timestamp; every one must arrive, in posting order, after
            // the saved post.
            for (int i = 0; i < 250; i++)
                Post("marty", "2011-06-02 12:00:00", "New " + i);
            Answering(() => Handle(form, "Btn_ShortRefreshClick", EventArgs.Empty), NoPosting);
            Assert.Equal(new[] { "First day" }.Concat(Enumerable.Range(0, 250).Select(i => "New " + i)), Texts());
        }
    }

    [Fact]
    public void DownloadAllOfAnAccountWithNoPostsLeftEnds()
    {
        Post("marty", "2011-06-01 12:00:00", "Deleted since");
        SavedData("marty", "0");
        using (MainForm form = Started())
        {
            // Rewrites the account file with only its header line, so the account still exists but
            // has no posts.
            File.WriteAllText(Path.Combine(Root, "twitter", "marty.txt"), "1001\t2010-03-14 09:00:00\n");
            Answering(() => Handle(form, "Btn_RefreshClick", EventArgs.Empty), NoPosting, "Yes");
            Assert.Empty(Texts());
            // With nothing downloaded, the timeline is empty and the first-date label is left
            // blank, and the handler returns instead of waiting.
            Assert.Equal("", Control<Label>(form, "lbl_FirstDate").Text);
        }
    }

    [Fact]
    public void AnAccountGoneMidDownloadEndsUpdateAndDownloadAll()
    {
        Post("marty", "2011-06-01 12:00:00", "First day");
        SavedData("marty", "0");
        string account = Path.Combine(Root, "twitter", "marty.txt");
        for (int i = 0; i < 200; i++)
            Post("marty", "2011-06-02 12:00:00", "New " + i);
        // The account text is kept so it can be put back before the Download All half of the test
        // deletes it again.
        string posts = File.ReadAllText(account);
        // The account goes while the dialog waits between the first and second pages.
        Action<Form> gone = dialog => { if (dialog is AskUserForm && DataAccess.Instance.ProgressDownload % 10 == 4) File.Delete(account); };
        using (MainForm form = Started())
        {
            // Update reports exactly one refresh error and keeps the saved timeline unchanged.
            Assert.Equal(new[] { "Uh.. Refresh Error!" }, Answering(() => Handle(form, "Btn_ShortRefreshClick", EventArgs.Empty), gone));
            Assert.Equal(new[] { "First day" }, Texts());

            File.WriteAllText(account, posts);
            // After its warning, Download All reports a different error as its second message.
            Assert.Equal("Uh... this is an error that should not appear!", Answering(() => Handle(form, "Btn_RefreshClick", EventArgs.Empty), gone, "Yes")[1]);
        }
    }

    [Fact]
    public void UpdateWithTheAccountGoneSaysSoAndKeepsTheTimeline()
    {
        Post("marty", "2011-06-01 12:00:00", "First day");
        SavedData("marty", "0");
        using (MainForm form = Started())
        {
            // With the account file gone, the user lookup fails. The error is shown, and the saved
            // timeline and user name stay on screen.
            File.Delete(Path.Combine(Root, "twitter", "marty.txt"));
            Assert.Equal(new[] { "Uh... Error retrieving the user!" }, Answering(() => Handle(form, "Btn_ShortRefreshClick", EventArgs.Empty), null));
            Assert.Equal(new[] { "First day" }, Texts());
            Assert.Equal("marty", Control<Label>(form, "lbl_Username").Text);
        }
    }
}
