/*
 * Status values for external program runs, and the kinds of program the library starts.
 */
namespace WTintLib.AppProcess
{
    public enum ProcessStatus
    {
        NotStarted,
        Finished,
        InProgress,
        Error,
        NoExeInPath,
        ExecutionError,
        Starting
    }

    public enum AppType
    {
        LanriNor,
        Searcher,
        MakeList,
        WTCAMINTApp
    }
}
