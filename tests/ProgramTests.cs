using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Xunit;

public class ProgramTests
{
    private static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;

    // Runs briteDex.exe as a user does and returns the name it prints.
    private static string Run(string input)
    {
        var start = new ProcessStartInfo("mono", "briteDex.exe")
        {
            WorkingDirectory = Dir, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
        };
        using (var process = Process.Start(start))
        {
            process.StandardInput.Write(input);
            process.StandardInput.Close();
            string name = process.StandardOutput.ReadToEnd().Trim();
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
            return name;
        }
    }

    [Fact]
    public void NamesTheSessionByDateThenTimeInLetters()
    {
        DateTime before = DateTime.Now.AddSeconds(-1);
        string name = Run("");
        DateTime after = DateTime.Now;

        Assert.Matches("^[A-J]{14}$", name);
        string digits = new string(name.Select(c => (char)(c - 'A' + '0')).ToArray());
        DateTime named = DateTime.ParseExact(digits, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
        Assert.InRange(named, before, after);
    }
}
