/*
 * Guards each action behind a typed code, then takes one of two paths. Install extracts the
 * embedded files with a fresh extractor, runs EvaluatedRun.exe from that folder through the shared
 * runner, and deletes the folder. Run reuses the static extractor to extract, copy the toml setup
 * into the RustDesk config folder under AppData and start rustdesk.exe, and it leaves the files in
 * place. Copy setup only copies the toml file.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using KvikSupportWpfRD1.Properties;
using System.Windows.Controls.Primitives;



namespace KvikSupportWpfRD1
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Static, so its extract folder persists across clicks; if no folder is set yet,
        /// CopyTomlSetup extracts first.
        /// </summary>
        private static EmbeddedResourceExtractor extractor = new EmbeddedResourceExtractor();
        private static EvaluatedRunner evaluatedRunner = new EvaluatedRunner();
        private ToolTip versionToolTip = new ToolTip();

        private int maxwait = 10;
        public MainWindow()
        {
            try
            {
                InitializeComponent();
                PridaRelCopyright();

                btnRun.IsEnabled = true;
                btnInstall.IsEnabled = true;
                
                tbCode.Focus();
                tbCode.IsEnabled = true;
            

            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }
        /// <summary>
        /// Returns true only for an exact match with the fixed code, and clears the box in every
        /// case, so each attempt must be typed again.
        /// </summary>
        private bool CheckCode()
        {
            bool b = false;
            if (tbCode.Text != string.Empty)
            {
                if (tbCode.Text == "4623")
                {
                    b = true;
                }
            }
            tbCode.Text = string.Empty;            
            return b;
        }

        private void btnInstall_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!CheckCode())
                {
                    MessageBox.Show("Forkert kode");
                    return;
                }

                tbResult.Text = "Installerer RustDesk...";
                btnRun.IsEnabled = false;
                btnInstall.IsEnabled = false;
                var installExtractor = new EmbeddedResourceExtractor();
                string message = installExtractor.ExtractResources();
                tbResult.Text = "Files extracted to " + message;

                // The extract folder is both the installer's parent and its working directory.
                message = evaluatedRunner.InstallProcess(message + "\\EvaluatedRun.exe", message);

                tbResult.Text = message;
                MessageBox.Show(message);

                message = installExtractor.DeleteResources();
                tbResult2.Text = message;


            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
            // Reached after success or a caught exception, but not after a wrong code, which
            // returns early.
            btnExit.IsEnabled = true;
            btnExit.Visibility = Visibility.Visible;
        }                       
        

        private void btnRun_Click(object sender, RoutedEventArgs e)
        {            
            try
            {
                if (!CheckCode())
                {
                    MessageBox.Show("Forkert kode");
                    return;
                }
                btnRun.IsEnabled = false;
                btnInstall.IsEnabled = false;
                // Each return value overwrites the previous text, so on success only
                // RunExtractedFile's "ok" stays visible.
                string message = extractor.ExtractResources();
                tbResult.Text = message;

                message = extractor.CopyTomlSetup("RustDesk2.toml");
                tbResult.Text = message;                          

                message = extractor.RunExtractedFile("rustdesk.exe", false);
                tbResult.Text = message;
                
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
            btnExit.IsEnabled = true;
            btnExit.Visibility = Visibility.Visible;
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {            
            Application.Current.Shutdown();
        }

        private void btnCopySetup_Click(object sender, RoutedEventArgs e)
        {
            if (!CheckCode())
            {
                MessageBox.Show("Forkert kode");
                return;
            }
            var message = extractor.CopyTomlSetup("RustDesk2.toml");
            tbResult.Text = message;
            if (message == "ok")
            {
                MessageBox.Show("Opsætning kopieret");
            }
            else
            {
                MessageBox.Show("Kopiering af opsætning fejlet");
            }
        }
        void PridaRelCopyright()
        {
            string[] s = { "." };
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            string version = executingAssembly.GetName().Version.ToString();


            string[] appver = version.Split(s, StringSplitOptions.None);
            DateTime appBuildDate;
            DateTime appRevisionDate;


            // The build part counts days after the base date, and the revision part counts
            // two-second steps. For 1.0.100.1800, the time is 100 days after the base plus 3600
            // seconds. A version with fewer than four parts throws here, and the constructor
            // catches it.
            appBuildDate = new DateTime(2000, 1, 1).AddDays(Convert.ToDouble(appver[2]));

            string year = DateTime.Today.Year.ToString();
            appRevisionDate = appBuildDate.AddSeconds(Convert.ToDouble(appver[3]) * 2);


            // The text shows only major.minor; the full version and the computed time go in the
            // tooltip.
            tbCopyright.Text = $"© PridaRel IT 2023 - {year}\r\nVersion {appver[0]}.{appver[1]}";
            versionToolTip.IsOpen = false;
            versionToolTip.Content = $"Version {version} - {appRevisionDate} ";
            tbCopyright.ToolTip = versionToolTip;
        }
    }
}
