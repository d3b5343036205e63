/*
 * Starts the program at searcherPath with no arguments and waits for it to exit inside the
 * constructor.
 */
namespace WTintLib.AppProcess
{
    public class SearcherProc : ProcessApp
    {
        public SearcherProc(string searcherPath)
        {
            AppPath = searcherPath;
            if (CheckPath())
            {
                Status = ProcessStatus.InProgress;
                StartProces();
            }
        }
    }
}
