/*
 * Prints a session name from DatabaseName, then reads standard input until it ends, parses each
 * comma-separated line into nullable doubles and passes them with that name to
 * DatabaseHandler.AddDB.
 */
using System;
using System.Globalization;
using System.Linq;

namespace briteDex
{
    internal static class Program
    {
        private static void Main()
        {
            var databaseName = new DatabaseName();
            databaseName.AleatoireNameDB();
            Console.WriteLine(databaseName.NameAleatoireDB);

            var databaseHandler = new DatabaseHandler();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // Seven values in AddDB's argument order; an empty field is a missing value.
                double?[] values = line.Split(',')
                    .Select(v => v == "" ? (double?)null : double.Parse(v, CultureInfo.InvariantCulture))
                    .ToArray();
                // A line with fewer than seven fields throws IndexOutOfRangeException here, and
                // fields after the seventh are ignored.
                databaseHandler.AddDB(databaseName.NameAleatoireDB, values[0], values[1], values[2], values[3], values[4], values[5], values[6]);
            }
        }
    }
}
