using System;
using System.Linq;
using Microsoft.FSharp.Core;

namespace Jalveren.Core.Mobile
{
    /// <summary>
    /// What the push queue still holds for the server: the entries TriggerPush would send (results,
    /// tasks, locations, respondents, route additions) and the pictures TriggerPushAttachments would.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class PendingMobileSyncInfo
    {
        internal int pendingItems;
        internal int pendingAttachments;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int PendingItems => pendingItems;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int PendingAttachments => pendingAttachments;

        public PendingMobileSyncInfo(int pendingItems, int pendingAttachments)
        {
            this.pendingItems = pendingItems;
            this.pendingAttachments = pendingAttachments;
        }
    }

    public static class SyncInfoService
    {
        /// <summary>
        /// The pending entries, counted over the pages PushUtils hands the pushes.
        /// </summary>
        public static PendingMobileSyncInfo pendingMobileSyncInfo() =>
            new PendingMobileSyncInfo(PushUtils.getEntityItemsToPushInPages(10).Sum(page => page.Length),
                PushUtils.getAttachmentItemsToPushInPages(10).Sum(page => page.Length));

        public static bool hasPendingItemsForPush()
        {
            var pending = pendingMobileSyncInfo();
            return pending.PendingItems + pending.PendingAttachments > 0;
        }
    }
}
