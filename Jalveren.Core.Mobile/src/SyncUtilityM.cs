/*
 * Turns the F# sync and push routines into Task-returning entry points for C# callers. Each
 * Trigger method does its work on the thread pool through Task.Run. F# async computations become
 * tasks through RunAsync, and each method returns a string array describing what happened. Sync
 * downloads a zip, saves its text files and then stores the mobile and server sync timestamps. The
 * push methods send queued pages one at a time and mark each page acknowledged before sending the
 * next. Log push reads the server address from stored settings before sending.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Jalveren.Core.Mobile.Repository;
using Xamarin.Forms;

namespace Jalveren.Core.Mobile
{
    public static class SyncUtilityM
    {
        public static Task<string[]> TriggerSync()
        {
            return Task.Run(async () =>
            {
                // The downloaded bytes are read twice: once to save the text files, and once for
                // the sync info.
                var fileContents = await RunAsync(SyncUtils.downloadSyncFile());

                var txtfiles = SyncUtils.unZipAndSaveDownload(fileContents);

                var syncInfo = SyncZip.unZipSyncInfo(fileContents);

                // Both timestamps are written only after both unzip steps succeed, so an earlier
                // exception leaves the stored timestamps unchanged.
                MobileSettingsServiceM.UpdateMobileLastSync(EpochUtil.toEpoch(DateTime.Now));

                MobileSettingsServiceM.UpdateServerLastSync(syncInfo.ServerSyncTimestamp);

                return txtfiles.ToArray();
            });
        }

        public static Task<string[]> TriggerPush()
        {
            // The progress message and the page query (page size 10) run on the caller's thread,
            // before the background task starts.
            MessagingCenter.Send<string>("Begin push entities", "progressmessage");
            var pagedQueuedItems = PushUtils.getEntityItemsToPushInPages(10);

            return Task.Run(async () =>
            {
                var pushedItems = new List<MobilePushResponseItem[]>();
                foreach (var page in pagedQueuedItems)
                {
                    // Pages are awaited one after another, so a failure stops the remaining pages
                    // while keeping the acknowledgements already stored.
                    var pushRespM = await RunAsync(PushUtils.pushEntityPageToServer(page));

                    PushUtils.updateAcknowledgedPage(pushRespM);

                    // The page's debug strings are joined with commas into one progress message.
                    var stmp = string.Join(",", pushRespM.PushedAckItems.Select(z => z.ToDebugStr));

                    MessagingCenter.Send<string>(stmp, "progressmessage");
                    pushedItems.Add(pushRespM.PushedAckItems);
                }

                // Flattens the per-page arrays: for example, pages with 10 and 3 acknowledgements
                // give 13 strings.
                return pushedItems.SelectMany(c => c).Select(DescribeEntityAck).ToArray();
            });
        }

        public static Task<string[]> TriggerPushAttachments()
        {
            // With a page size of 1, each attachment goes to the server in its own request.
            var pagedQueuedItems = PushUtils.getAttachmentItemsToPushInPages(1);

            return Task.Run(async () =>
            {
                var pushedItems = new List<MobilePushResponseItem[]>();
                foreach (var page in pagedQueuedItems)
                {
                    var pushRespM = await RunAsync(PushUtils.pushAttachmentPageToServer(page));
                    PushUtils.updateAcknowledgedPage(pushRespM);
                    pushedItems.Add(pushRespM.PushedAckItems);
                }

                // Any acknowledgement that is not an attachment acknowledgement throws, which
                // faults the whole returned task.
                return pushedItems
                    .SelectMany(c => c)
                    .Select(z => z is MobilePushResponseItem.AttachmentPushedAck attachment
                        ? attachment.Item
                        : throw new Exception("invalid response"))
                    .ToArray();
            });
        }

        public static Task<string[]> TriggerPushAllRecentLogs()
        {
            var logs = PushLogs.wrapAllLogs();

            var util = DependencyService.Get<ISyncServices>(DependencyFetchTarget.GlobalInstance);

            var localSettings = JalverenDb.MobileSettingsRepository.get();
            // These checks throw on the calling thread before any task exists, so callers see the
            // failure at the call itself rather than when awaiting.
            if (localSettings == null)
            {
                throw new Exception("failed");
            }

            var initialized = localSettings.Value.Entity as MobileSettings.MobileInitialized;
            if (initialized == null)
            {
                throw new Exception("failed");
            }

            var settings = initialized.Item;

            return Task.Run(async () =>
            {
                // ServerUrl is an F# option, and GetValue throws if it is None.
                await util.PushLogs(logs, OptionModule.GetValue(settings.ServerUrl));

                return new[] { "OK" };
            });
        }

        private static string DescribeEntityAck(MobilePushResponseItem item)
        {
            // Maps each acknowledgement case to its identifier text; the route case uses its
            // location id.
            switch (item)
            {
                case MobilePushResponseItem.SurveyResultPushedAck surveyResult:
                    return ToInvariantString(surveyResult.Item);
                case MobilePushResponseItem.ScoutTaskPushedAck scoutTask:
                    return ToInvariantString(scoutTask.Item);
                case MobilePushResponseItem.LocationPushAck location:
                    return ToInvariantString(location.Item);
                case MobilePushResponseItem.RouteAddLocationPushAck routeAddLocation:
                    return ToInvariantString(routeAddLocation.Item.LocationId);
                case MobilePushResponseItem.RespondentPushAck respondent:
                    return ToInvariantString(respondent.Item);
                default:
                    throw new Exception("invalid response");
            }
        }

        private static string ToInvariantString(object value)
        {
            if (value == null)
            {
                return "";
            }

            // Invariant culture keeps numbers formatted the same whatever the device locale is.
            if (value is IFormattable formattable)
            {
                return formattable.ToString(null, CultureInfo.InvariantCulture);
            }

            return value.ToString();
        }

        /// <summary>
        /// No cancellation token is passed, so the started computation cannot be cancelled from
        /// here.
        /// </summary>
        private static Task<T> RunAsync<T>(FSharpAsync<T> computation)
        {
            return FSharpAsync.StartAsTask(
                computation,
                FSharpOption<TaskCreationOptions>.None,
                FSharpOption<CancellationToken>.None);
        }
    }
}
