/*
 * Runs the built program as a separate mono process and checks its output. One test sends no input
 * and checks that the printed name is fourteen letters A to J spelling the current local time. The
 * other sends two lines, reads the session table back from Data/LatLongDB.db, and checks the
 * column order and that an empty field is stored as NULL.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.Globalization;
using System.IO;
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
            // Closing input makes the program's ReadLine return null so it exits, and without this
            // ReadToEnd would wait forever.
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
        // The name has whole-second resolution, so a run at 12:00:00.9 is named 12:00:00, which
        // could fall before an unadjusted start time.
        DateTime before = DateTime.Now.AddSeconds(-1);
        string name = Run("");
        DateTime after = DateTime.Now;

        Assert.Matches("^[A-J]{14}$", name);
        // Each letter maps back to a digit by its offset from 'A', so 'C' becomes '2'.
        string digits = new string(name.Select(c => (char)(c - 'A' + '0')).ToArray());
        DateTime named = DateTime.ParseExact(digits, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
        Assert.InRange(named, before, after);
    }

    [Fact]
    public void RecordsEachLineAsARowInTheSessionTable()
    {
        string name = Run("2.35,48.85,120,30,5,100,28\n2.36,48.86,121,,6,101,29\n");

        using (var connection = new SQLiteConnection($"Data Source={Path.Combine(Dir, "Data", "LatLongDB.db")}"))
        using (var command = new SQLiteCommand($"SELECT * FROM \"{name}\"", connection))
        {
            connection.Open();
            using (var reader = command.ExecuteReader())
            {
                // latitude, longitude, ground speed, airspeed, aircraft altitude, altitude, wind speed
                foreach (string expected in new[] { "48.85 2.35 100 30 120 28 5", "48.86 2.36 101 NULL 121 29 6" })
                {
                    Assert.True(reader.Read());
                    var row = Enumerable.Range(0, 7).Select(i => reader.IsDBNull(i) ? "NULL" : Convert.ToString(reader[i], CultureInfo.InvariantCulture));
                    Assert.Equal(expected, string.Join(" ", row));
                }
                Assert.False(reader.Read());
            }
        }
    }
}
