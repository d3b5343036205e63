/*
 * Base for wrappers that run an external program. A subclass constructor sets AppPath and Args,
 * calls CheckPath, then StartProces, which records progress in Status. In the default synchronous
 * mode, StartProces captures standard output into Output and waits for the program to exit, so the
 * constructor returns only after the program ends. With async true, it starts the program through
 * the shell and returns at once, leaving Status at Starting.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using log4net;

namespace WTintLib.AppProcess
{
    public abstract class ProcessApp
    {
        /// <summary>
        /// One logger named after ProcessApp, the declaring type, shared by every subclass.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        public string Args;

        public string Output;

        public string AppPath;

        public ProcessStatus Status;

        public string StatusDesc;

        public bool CheckWTAppIsRunning()
        {
            // Matches by process name without the .exe extension; any one instance is enough.
            if (Process.GetProcessesByName("LanriNor").Length > 0) return true;
            return false;
        }

        protected bool CheckPath()
        {
            // On a missing file, Status becomes Error and the message names LanriNor.exe whatever
            // AppPath is.
            if (File.Exists(AppPath)) return true;
            Status = ProcessStatus.Error;
            StatusDesc = "LanriNor.exe not found check configuration.";
            return false;
        }

        protected void StartProces(bool async = false, bool createNoWindow = false)
        {
            try
            {
                // Disposed when the try block ends; that frees only the handle, so a program
                // started in async mode goes on running.
                using var process = new Process();

                if (createNoWindow)
                {
                    // Shell execution is turned off because CreateNoWindow applies only to
                    // processes started without the shell.
                    process.StartInfo.UseShellExecute = false;
                    process.StartInfo.CreateNoWindow = true;
                }
                else
                { process.StartInfo.WindowStyle = ProcessWindowStyle.Normal; }

                process.StartInfo.FileName = AppPath;
                process.StartInfo.Arguments = Args;

                if (!async)
                {
                    // Output redirection requires UseShellExecute to be false.
                    process.StartInfo.UseShellExecute = false;
                    process.StartInfo.RedirectStandardOutput = true;
                }
                else
                {
                    process.StartInfo.UseShellExecute = true;
                    process.StartInfo.RedirectStandardOutput = false;
                }

                var processStarted = process.Start();

                // Start returns false when no new process was started, which is recorded as
                // ExecutionError.
                Status = processStarted ? ProcessStatus.Starting : ProcessStatus.ExecutionError;

                if (!async)
                {
                    StreamReader output = process.StandardOutput;

                    // Output is read to the end before WaitForExit, so a child that fills the
                    // output pipe cannot block while this side waits for it.
                    Output = output.ReadToEnd();

                    process.WaitForExit();
                    // A nonzero exit code, for example 1, gives ExecutionError, while Output keeps
                    // whatever the program printed.
                    if (process.ExitCode == 0)
                    {
                        Status = ProcessStatus.Finished;
                    }
                    else { Status = ProcessStatus.ExecutionError; }
                }
            }
            catch (Exception ex)
            {
                // Any throw, such as a file that cannot be started, lands here and leaves Output
                // unchanged.
                Status = ProcessStatus.ExecutionError;
                _logger.Error("Error start Process: ", ex);
            }
        }
    }
}
