// Small working replacement for the install helper EvaluatedRun.exe, written from its caller
// EvaluatedRunner.InstallProcess, which starts it with path="<folder>" and reads exit code 0 as
// installed. It runs rustdesk.exe --silent-install from that folder, waits for it and exits with
// its exit code; with no path= argument or no rustdesk.exe there it says why and exits 1.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace EvaluatedRunStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            string folder = args.Where(a => a.StartsWith("path=")).Select(a => a.Substring(5)).FirstOrDefault();
            if (folder == null)
            {
                Console.Error.WriteLine("No path= argument");
                return 1;
            }
            string program = Path.Combine(folder, "rustdesk.exe");
            if (!File.Exists(program))
            {
                Console.Error.WriteLine("No rustdesk.exe in " + folder);
                return 1;
            }
            using (Process process = Process.Start(program, "--silent-install"))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }
    }
}
