// Stand-in for the remote-desktop program rustdesk.exe, an outside program that is not rebuilt here.
// It appends one line, the word rustdesk and the arguments it was started with, to
// rustdesk-standin.log in the temp folder, and exits 0.
using System;
using System.IO;

namespace RustDeskStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            string line = ("rustdesk " + string.Join(" ", args)).TrimEnd();
            File.AppendAllText(Path.Combine(Path.GetTempPath(), "rustdesk-standin.log"), line + Environment.NewLine);
            return 0;
        }
    }
}
