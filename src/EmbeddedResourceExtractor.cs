using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Windows;
using System.IO.Compression;


namespace KvikSupportWpfRD1
{
    /// <summary>
    /// Extracts every manifest resource whose name contains "EmbeddedFiles" into one fixed folder
    /// under the user's temp path, then runs, copies or deletes files there. Only ExtractResources
    /// sets extractDir, and the other methods rely on it.
    /// </summary>
    public class EmbeddedResourceExtractor
    {        
       private string tempFolder;

       private string extractDir;

        private void ExtractEmbeddedResources(string outputDir)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            foreach (string resource in assembly.GetManifestResourceNames())
            {
                // Filter out any resources that are not part of the embedded files
                if (resource.Contains("EmbeddedFiles"))
                {
                    // Extract the file name from the resource name
                    string fileName = Path.GetFileName(resource);
                    if (fileName != null)
                    {
                        // A manifest name has no path separators, so GetFileName keeps the whole
                        // name and this strip turns "KvikSupportWpfRD1.EmbeddedFiles.rustdesk.exe"
                        // into "rustdesk.exe". Names without this exact prefix are written out
                        // unchanged.
                        fileName = fileName.Replace("KvikSupportWpfRD1.EmbeddedFiles.", "");

                        // Set the path to extract the file to
                        string outputPath = Path.Combine(outputDir, fileName);

                        // Extract the file to the output directory
                        using (Stream stream = assembly.GetManifestResourceStream(resource))
                        {
                            if (stream == null)
                            {
                                continue;
                            }
                            // FileMode.Create overwrites any file left in the folder by an earlier
                            // run.
                            using (FileStream fileStream = new FileStream(outputPath, FileMode.Create, FileAccess.Write))
                            {
                                stream.CopyTo(fileStream);
                            }
                        }
                    }
                }
            }
        }

        public string ExtractResources()
        {
            // Create a temporary folder to store the extracted files
            tempFolder = Path.GetTempPath();
            // The folder name is fixed, so every run and every instance shares this folder, and
            // CreateDirectory does nothing if it already exists.
            extractDir = Path.Combine(tempFolder, "KvikSupportExtracted");
            Directory.CreateDirectory(extractDir);

            // Extract the embedded resources
            ExtractEmbeddedResources(extractDir);
            // Return the directory where the files were extracted to
            return extractDir;
        }

        public string DeleteResources()
        {
            // Delete the temporary folder and all its contents
            try
            {
                // Any failure lands in the catch and is returned as text, not thrown. That
                // includes a null extractDir before any extraction, or a file still held open by a
                // started program.
                Directory.Delete(extractDir, true);
                return "Files deleted from " + extractDir;

            }
            catch 
            {
                return "Failed to delete files from " + extractDir;
            }
        }


        public string RunExtractedFile(string fileName, bool install)
        {            
            // Get the path to the extracted file
            string extractedFilePath = Path.Combine(extractDir, fileName);
            // Run the extracted file
            if (install == true)
            {
                var process = new Process
                {
                    StartInfo = { FileName = extractedFilePath,
                        Arguments = "--silent-install"
                    }
                };

                process.Start();
                // Waits at most 10 s and returns "ok" whether or not the installer finished. The
                // exit code is not read.
                process.WaitForExit(10000);
            }
            else
            {
                // Without install the program is started and not awaited.
                Process.Start(extractedFilePath);
            }            

            return ("ok");
        }

        public string CopyTomlSetup(string fileName)
        {
            
            try {
                // Create root directory if it doesn't exist
                if (extractDir == null)
                {
                    // Extracts on first use, so a copy works even when nothing was extracted
                    // before, as from the copy-setup button.
                    ExtractResources();
                }
                // Get the path to the extracted file
                string extractedFilePath = Path.Combine(extractDir, fileName);
                // Get the path to the target directory
                string dataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                // Append "RustDesk" to the data folder path
                dataFolder = Path.Combine(dataFolder, "RustDesk");
                // Create the path if it doesn't exist
                Directory.CreateDirectory(dataFolder);
                // Set config path
                string configPath = Path.Combine(dataFolder, "config");
                Directory.CreateDirectory(configPath);
                string targetDirectory = Path.Combine(configPath, fileName);
                // Copy the file to the target directory
                File.Copy(extractedFilePath, targetDirectory, true);           
                return "ok";
                                
            }
            catch (Exception ex) 
            { 
                // Errors are shown here and returned as text, so callers get a string and never an
                // exception from this method.
                MessageBox.Show(ex.Message); 
                return "Error in CopyTomlSetup";
            }            
        }

        /// <summary>
        /// The order matters: extract before copy and run. The 10 s sleep follows the run's own
        /// wait of up to 10 s, so deletion can come up to 20 s after the installer starts.
        /// </summary>
        public string SilentInstall()
        {
            try
            {
                // Extract the embedded resources, copy configuration and run the application
                string message = ExtractResources() + "; ";
                message += CopyTomlSetup("RustDesk2.toml") + "; ";
                message += RunExtractedFile("rustdesk.exe", true) + "; ";
                
                // wait X seconds for the installation to complete   
                System.Threading.Thread.Sleep(10000);

                // Delete resources
                message += DeleteResources();


                return message;
            }
            catch (Exception ex)
            {
                return ex.Message; 
            }
        }




    }
}
