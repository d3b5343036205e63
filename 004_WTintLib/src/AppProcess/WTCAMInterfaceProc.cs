/*
 * Runs the interface program without a window, passing a list type switch and a quoted list
 * identifier, and waits for it to exit.
 */
namespace WTintLib.AppProcess
{
    public class WTCAMInterfaceProc : ProcessApp
    {
        public WTCAMInterfaceProc(string wtCAMIntAppPath, string machListType , string listIdent)
        {
            // For example, machListType X and listIdent A B give the arguments /X "A B".
            Args = "/" + machListType + " \"" + listIdent + "\"";

            AppPath = wtCAMIntAppPath;

            if (CheckPath())
            {
                Status = ProcessStatus.InProgress;
                StartProces(createNoWindow: true);
            }
        }
    }
}
