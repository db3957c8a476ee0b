using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using TweetSharp;
using TwitterTM;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Gives each test its own ApplicationData (XDG_CONFIG_HOME under Mono), accounts folder
/// (TWITTER_STUB_DIR), update feed address and DataAccess, and answers the program's dialogs.
/// </summary>
public abstract class ProgramTest : IDisposable
{
    protected readonly string Root = Path.Combine(Path.GetTempPath(), "ttm-test-" + Guid.NewGuid().ToString("N"));

    protected ProgramTest()
    {
        Directory.CreateDirectory(Path.Combine(Root, "twitter"));
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
        Environment.SetEnvironmentVariable("TWITTER_STUB_DIR", Path.Combine(Root, "twitter"));
        SetUpdateUrl(Path.Combine(Root, "no-feed.xml"));
        typeof(DataAccess).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    public void Dispose()
    {
        Directory.Delete(Root, true);
    }

    protected static void SetUpdateUrl(string url)
    {
        Type settings = typeof(MainForm).Assembly.GetType("TwitterTM.Properties.Settings");
        ((SettingsBase)settings.GetProperty("Default").GetValue(null))["UpdateUrl"] = url;
    }

    /// <summary>The path the program gives a file of its own: ApplicationData + @"\TwitTimeMachine\" + name.</summary>
    protected static string Stored(string name)
    {
        return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\TwitTimeMachine\" + name;
    }

    protected static CFileINI Ini()
    {
        return new CFileINI(Stored("TTMtoken.ini"));
    }

    /// <summary>Adds a post to the account, creating it (id 1001, a 7x5 picture) when new.</summary>
    protected void Post(string account, string utcTime, string text)
    {
        string file = Path.Combine(Root, "twitter", account + ".txt");
        if (!File.Exists(file))
        {
            File.WriteAllText(file, "1001\t2010-03-14 09:00:00\n");
            new Bitmap(7, 5).Save(Path.Combine(Root, "twitter", account + ".png"), System.Drawing.Imaging.ImageFormat.Png);
        }
        File.AppendAllText(file, File.ReadAllLines(file).Length + "\t" + utcTime + "\t" + text + "\n");
    }

    /// <summary>What an earlier sign-in and download of the account left on disk.</summary>
    protected void SavedData(string account, string refreshOnStart)
    {
        TwitterService service = new TwitterService("", "");
        service.AuthenticateWith(account, "");
        List<TwitterStatus> timeline = service.ListTweetsOnUserTimeline(1, 200).Reverse().ToList();
        Save(Stored("timeline.ttm"), timeline);
        Save(Stored("user.ttm"), service.GetUserProfile());
        File.Copy(Path.Combine(Root, "twitter", account + ".png"), Stored("UserIcon.jpg"), true);
        CFileINI ini = Ini();
        ini.WriteValue("TwitTimeMachine", "Token", account);
        ini.WriteValue("TwitTimeMachine", "TokenSecret", "secret");
        ini.WriteValue("TwitTimeMachine", "RefreshOnStart", refreshOnStart);
    }

    /// <summary>The main window, started with no dialog on the way, once its user picture is in.</summary>
    protected static MainForm Started()
    {
        MainForm form = new MainForm();
        Assert.Empty(Answering(() => { form.Show(); PictureLoaded(form); }, null));
        return form;
    }

    /// <summary>Waits, as the window does, for the user picture that DownloadImageImportBKG brings.</summary>
    protected static void PictureLoaded(MainForm form)
    {
        while (((BackgroundWorker)Field(form, "DownloadImageImportBKG")).IsBusy)
            Application.DoEvents();
    }

    protected static void Save(string file, object data)
    {
        using (FileStream stream = new FileStream(file, FileMode.Create))
            new BinaryFormatter().Serialize(stream, data);
    }

    protected static object Load(string file)
    {
        using (FileStream stream = new FileStream(file, FileMode.Open))
            return new BinaryFormatter().Deserialize(stream);
    }

    protected static string[] Texts()
    {
        return DataAccess.Instance.TotalTimeline.Select(s => s.Text).ToArray();
    }

    protected static T Control<T>(Control parent, string name) where T : Control
    {
        return (T)parent.Controls.Find(name, true)[0];
    }

    protected static object Field(object owner, string name)
    {
        return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    /// <summary>Calls a handler of the form as its control's event does.</summary>
    protected static void Handle(object form, string handler, EventArgs e)
    {
        form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, e });
    }

    /// <summary>
    /// Runs the action on this thread while a timer answers each window that it opens: prepare may
    /// fill the window in, then the first of the buttons (or else OK) that a modal dialog has is clicked.
    /// Returns the messages of the dialogs answered, in order.
    /// </summary>
    protected static List<string> Answering(Action action, Action<Form> prepare, params string[] buttons)
    {
        List<string> messages = new List<string>();
        HashSet<Form> answered = new HashSet<Form>();
        Timer timer = new Timer();
        timer.Interval = 20;
        timer.Tick += delegate
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => !answered.Contains(f)).ToList())
            {
                if (prepare != null)
                    prepare(dialog);
                if (!dialog.Modal)
                    continue;
                List<Button> all = Controls(dialog).OfType<Button>().ToList();
                Button button = buttons.Concat(new[] { "OK" }).SelectMany(b => all.Where(c => c.Text == b)).FirstOrDefault();
                if (button == null)
                    continue;
                answered.Add(dialog);
                FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                messages.Add(text != null ? (string)text.GetValue(dialog) : dialog.Text);
                button.PerformClick();
            }
        };
        timer.Start();
        try
        {
            action();
        }
        finally
        {
            timer.Dispose();
        }
        return messages;
    }

    /// <summary>Unchecks "Post my travel to twitter" in the download dialog, as a user may.</summary>
    protected static void NoPosting(Form dialog)
    {
        if (dialog is AskUserForm)
            Control<CheckBox>(dialog, "chk_post").Checked = false;
    }

    private static IEnumerable<Control> Controls(Control parent)
    {
        foreach (Control child in parent.Controls)
        {
            yield return child;
            foreach (Control grandchild in Controls(child))
                yield return grandchild;
        }
    }
}
