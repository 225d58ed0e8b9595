/*
 * Adds a Sync toolbar button to the given page only when the sync service reports items waiting to
 * be pushed; tapping it broadcasts a message rather than syncing directly.
 */
using System;

using Xamarin.Forms;
using Jalveren.Mobile.Main.Viewmodels;
using Jalveren.Core.Mobile;

namespace Jalveren.Mobile.Main.Pages
{
    public class ContentPageHelper
    {
        public static void SetupToolbar(ContentPage page)
        {
            #region ToolBarItems
            
            if (SyncInfoService.hasPendingItemsForPush())
            {
                Action xSync = () =>
                {
                    // Whatever subscribes under the string form of MenuType.Sync receives an empty
                    // MessageInfo and does the actual work.
                    MessagingCenter.Send(new MessageInfo(), MenuType.Sync.ToString());
                };

                var syncButton = new ToolbarItem("Sync", "ic_cloud_download_white_24dp", xSync, priority: 0);
                page.ToolbarItems.Add(syncButton);
            }
            #endregion
        }
    }
}
