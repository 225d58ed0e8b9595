namespace Jalveren.Mobile.Main.Controls
{
    /// <summary>
    /// A control that releases what it holds (event handlers, bindings to its inner views) when its
    /// page removes it.
    /// </summary>
    public interface IManualCleanup
    {
        void CleanupControl();
    }
}
