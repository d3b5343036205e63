using System;
using System.Windows;
using ElneRia.LogConf;
using log4net;
using VelvaRix.Model;
using VelvaRix.XML;

namespace VelvaRix
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            //Par1 is xml filepath, Par2 is rdp module loc.

            if (e.Args.Length != 0)
            {
                string arg = "";
                foreach (string item in e.Args)
                {
                    arg = arg + item + "\n";
                }
                // Command line mode takes the XML file path first, then the TechDB. Without the
                // second, the import stops at the TechDB file error, which is logged.
                var vm = new ViewModel(e.Args[0], e.Args.Length > 1 ? e.Args[1] : "");
                // Ends the process once the import has run, so no window is shown.
                Environment.Exit(0);
            }
            else
            {
                var MainView = new MainWindow();
                MainView.Show();
            }
        }
    }

}
