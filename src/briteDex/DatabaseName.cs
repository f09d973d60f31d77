/*
 * Builds a name from the local date and time with each digit turned into a letter.
 */
using System;

namespace briteDex
{
    internal class DatabaseName
    {
        public string NameAleatoireDB { get; private set; }

        public void AleatoireNameDB()
        {
            DateTime now = DateTime.Now;
            string timeFormat = now.ToString("HHmmss");
            string dateFormat = now.ToString("yyyyMMdd");

            // Replace each digit with corresponding letter
            for (int i = 0; i <= 9; i++)
            {
                // Digit i becomes the letter i places after 'A', so time 142305 becomes BECDAF.
                char letter = (char)('A' + i);
                timeFormat = timeFormat.Replace(i.ToString(), letter.ToString());
                dateFormat = dateFormat.Replace(i.ToString(), letter.ToString());
            }

            // Calls within the same second yield the same name.
            NameAleatoireDB = dateFormat + timeFormat;
        }
    }
}
