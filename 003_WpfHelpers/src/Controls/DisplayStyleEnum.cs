namespace WpfHelpers.Controls
{
    /// <summary>
    /// Display style of ElneRiaStatusBar.
    /// </summary>
    public enum DisplayStyleEnum
    {
        Large
    }
}
