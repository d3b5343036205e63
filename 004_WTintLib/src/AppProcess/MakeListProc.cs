/*
 * Runs the program at makeListPath with the quoted tlsPath as its argument, and waits inside the
 * constructor for it to exit.
 */
namespace WTintLib.AppProcess
{
    public class MakeListProc : ProcessApp
    {
        public MakeListProc(string makeListPath, string tlsPath, string args)
        {
            Args = "\"" + tlsPath + "\" ";

            AppPath = makeListPath;

            if (CheckPath())
            {
                Status = ProcessStatus.InProgress;
                StartProces();
            }
        }
    }
}
