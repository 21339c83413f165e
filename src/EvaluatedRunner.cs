/*
 * Starts an installer elevated through the shell's runas verb, waits up to 25 seconds and turns
 * the outcome into a Danish status message for the caller to show.
 */
using System.Diagnostics;
using System.Windows;

namespace KvikSupportWpfRD1
{
    public class EvaluatedRunner
    {
        private Process process = new Process();

        public string InstallProcess(string filepath, string path)
        {
            string message = "";


            
            process.StartInfo.WorkingDirectory = path;


            process.StartInfo.Arguments = "path=\"" + path + "\"";
            process.StartInfo.UseShellExecute = true;
            process.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;


            // The runas verb only asks for elevation because UseShellExecute is true; the folder
            // is also passed to the installer as a quoted path= argument.
            process.StartInfo.Verb = "runas";
            process.StartInfo.FileName = filepath;

            process.Start();
            var exited = process.WaitForExit(25000);

            // WaitForExit returns false after 25000 ms, and ExitCode is read only once the process
            // has exited, since reading it earlier throws.
            if (!exited)
            {
                message = "RustDesk - KvikSupport installation";
            }
            else if (process.ExitCode == 0)
            {
                message = "RustDesk - KvikSupport installeret";
            }
            else
            {
                message = "RustDesk - KvikSupport installation fejlet med kode " + process.ExitCode.ToString();
            }
            if (!exited)
            {
                message += ", efter timeout.";
            }            

            return message;
        }
    }
}
