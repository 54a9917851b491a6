// Stand-in for the MaxLogViewer library, the maker's logging library that no registry serves.
using System;
using System.Diagnostics;

namespace MaxLogViewer
{
    public class MaxEvents
    {
        public string GetStartupPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        public void Message(string text, EventLogEntryType type)
        {
            Console.Error.WriteLine(type + ": " + text);
        }
    }
}
