namespace ELNERIA.ActivationUtility.ViewModels
{
    /// <summary>
    /// How the deactivate button of the key entry window is shown. KeyEntryViewModel keeps the
    /// name, and KeyEntryForm shows the button for VisibleActive.
    /// </summary>
    public enum VisibilityStatus
    {
        VisibleActive
    }
}
