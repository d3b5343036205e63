using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using VelvaRix.Model;

namespace VelvaRix.LogsMsgReports
{
    /// <summary>
    /// It saves and open Reports to a file.
    /// </summary>

    // Report lists
    public class Report
    {
        public string Output;

        public String _reportFileName = "Report.txt";

        /// <summary>
        /// Save a Report to a file.
        /// </summary>
        public void SaveOpenReport(string folderPath, bool open)
        {
            try
            {
                // Path.Combine throws on a null folder, before the guard below runs; the catch
                // then reports it as a report file error.
                string REPORTPATH = Path.Combine(folderPath, _reportFileName);

                if (folderPath != null && folderPath != "")
                {
                    // CreateText overwrites an existing Report.txt rather than appending to it.
                    StreamWriter sw = File.CreateText(REPORTPATH);
                    using (sw)
                    {
                        sw.Write(Output);
                    }
                }

                //Opens the file just written
                if (folderPath != "" && File.Exists(REPORTPATH) & open)
                {
                    Process.Start("notepad.exe", REPORTPATH);
                }
            }
            catch (Exception e)
            {
                MessageAndLog.MessageAndLogger("Error creating Report file.", e);
            }
        }

        
        public Report()
        {
        }


        /// <summary>
        /// Appends this list's report text; if building the report fails, the error is shown and
        /// logged, and Output stays as it was.
        /// </summary>
        public void AddList(WTList wTList)
        {
            try
            {
                ListReport listReport = new ListReport(wTList);
                Output += listReport.Output;
            }
            catch (Exception e)
            {
                MessageAndLog.MessageAndLogger("Error preparing log: ", e);
            }
        }

        /// <summary>
        /// Display and Log the report; a silent call only logs it.
        /// </summary>
        public void Show(bool silent = false)
        {
                // Display to the user
                if (!silent)
                    MessageBox.Show(Output);

                MessageAndLog.Logger(Output);
        }
    }
}
