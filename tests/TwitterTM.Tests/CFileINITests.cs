/*
 * Checks CFileINI against real files under each test's own Root folder: absent values read as
 * defaults, flags are stored as 1 and 0, and edits keep the other sections and blank lines.
 */
using System.IO;
using TwitterTM;
using Xunit;

public class CFileINITests : ProgramTest
{
    [Fact]
    public void AMissingFileOrKeyReadsAsTheDefault()
    {
        CFileINI ini = new CFileINI(Path.Combine(Root, "missing.ini"));
        Assert.Equal("none", ini.ReadValue("TwitTimeMachine", "Token", "none"));
        // A missing file also gives the bool default: true becomes "1", which reads back as true.
        Assert.True(ini.ReadValue("TwitTimeMachine", "ShortRefresh", true));

        ini.WriteValue("TwitTimeMachine", "Token", "abc");
        // Writing one key creates the file and its section, yet another key in it, or the same key
        // under another section, still reads as the default.
        Assert.Equal("none", ini.ReadValue("TwitTimeMachine", "TokenSecret", "none"));
        Assert.Equal("none", ini.ReadValue("Other", "Token", "none"));
    }

    [Fact]
    public void FlagsReadTheOneAndZeroThatAreWritten()
    {
        CFileINI ini = new CFileINI(Path.Combine(Root, "flags.ini"));
        ini.WriteValue("TwitTimeMachine", "RefreshOnStart", "1");
        ini.WriteValue("TwitTimeMachine", "ShortRefresh", "0");
        Assert.True(ini.ReadValue("TwitTimeMachine", "RefreshOnStart", false));
        Assert.False(ini.ReadValue("TwitTimeMachine", "ShortRefresh", true));
    }

    [Fact]
    public void AWriteReplacesItsKeyAndKeepsTheOtherLines()
    {
        string file = Path.Combine(Root, "keep.ini");
        File.WriteAllLines(file, new[] { "[TwitTimeMachine]", "Token=old", "ScreenName=marty", "", "[Other]", "Token=other" });
        CFileINI ini = new CFileINI(file);
        ini.WriteValue("TwitTimeMachine", "Token", "new");
        ini.WriteValue("TwitTimeMachine", "UserId", "1001");
        ini.WriteValue("Third", "Key", "value");

        // Token is replaced in place. UserId goes after ScreenName and before the blank line,
        // because FindKey skips empty lines when moving the section's end. The new Third section
        // is appended at the end.
        Assert.Equal(new[] { "[TwitTimeMachine]", "Token=new", "ScreenName=marty", "UserId=1001", "", "[Other]", "Token=other", "[Third]", "Key=value" }, File.ReadAllLines(file));
        Assert.Equal("other", ini.ReadValue("Other", "Token", ""));
    }
}
