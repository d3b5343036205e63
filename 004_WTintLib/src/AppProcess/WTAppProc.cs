using System.Diagnostics;

namespace WTintLib.AppProcess
{
    public class WTAppProc : ProcessApp
    {
        public WTAppProc(string WTAppPath)
        {
            // When LanriNor is already running, nothing is started and AppPath stays unset; no path
            // check is made here.
            if(Process.GetProcessesByName("LanriNor").Length > 0)
            { 
                Status = ProcessStatus.InProgress;
                return;
            }

            AppPath = WTAppPath;

            StartProces(async: true);
        }
    }
}
