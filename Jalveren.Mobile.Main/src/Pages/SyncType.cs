namespace Jalveren.Mobile.Main.Pages
{
    /// <summary>
    /// Which half of a sync SyncPage is running: pushing the phone's items or pulling the download.
    /// </summary>
    public enum SyncType
    {
        Pull,
        Push,
    }
}
