/*
 * Builds pages of pending entries from the local mobile-to-server push queue, sends them to the
 * server and marks the acknowledged entries as pushed. Entity pages and image attachment pages are
 * collected separately: getEntityItemsToPushInPages and getAttachmentItemsToPushInPages keep
 * PendingPush entries, split them by whether the id is an ImagePushId, sort them by createdTime
 * descending and chunk them. An entity page goes to pushEntityPageToServer, which loads each
 * entity from the local database and wraps it with the scout id. An attachment page goes to
 * pushAttachmentPageToServer, which sends one file name. Both read the stored server settings and
 * return a deferred async that calls ISyncServices only when it is run, and updateAcknowledgedPage
 * applies the resulting MobilePushResponse to the stored queue one ack at a time.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Jalveren.Core.Mobile.Repository;
using Xamarin.Forms;

namespace Jalveren.Core.Mobile
{
    public static partial class PushUtils
    {
        /// <summary>
        /// Looks up the entity a queue entry points to in the local database, using the string form
        /// of the id's inner value, and wraps it in the matching MobilePushItem case. A null return
        /// is F# None. It comes when the entity is not found, and for any id case not handled
        /// below, so loadAndWrapEntities drops such entries from the page.
        /// </summary>
        internal static FSharpOption<MobilePushItem> tryLoadPushItem(MobilePushInfoItem pushItem)
        {
            var entityId = pushItem.mobilePushId;
            if (entityId is MobilePushId.SurveyResultPushId)
            {
                SurveyResultId.T id = ((MobilePushId.SurveyResultPushId)(entityId)).item;
                // A lookup miss gives None (null), which is returned as is rather than raised, so
                // a deleted survey result only shrinks the page.
                FSharpOption<LocalEntity<SurveyResult>> surveyResultOption = JalverenDb.SurveyResultRepository.getByEntityId(id.Item.ToString());
                if (surveyResultOption == null)
                {
                    return null;
                }
                LocalEntity<SurveyResult> surveyResultInDb = surveyResultOption.Value;
                return FSharpOption<MobilePushItem>.Some(MobilePushItem.NewSurveyResultPushItem(surveyResultInDb.entity));
            }
            if (entityId is MobilePushId.TaskPushId)
            {
                ScoutTaskId.T id = ((MobilePushId.TaskPushId)(entityId)).item;
                FSharpOption<LocalEntity<ScoutTask>> taskOption = JalverenDb.ScoutTaskRepository.getByEntityId(id.Item.ToString());
                if (taskOption == null)
                {
                    return null;
                }
                LocalEntity<ScoutTask> task = taskOption.Value;
                return FSharpOption<MobilePushItem>.Some(MobilePushItem.NewScoutTaskPushItem(task.entity));
            }
            if (entityId is MobilePushId.LocationPushId)
            {
                LocationId.T id = ((MobilePushId.LocationPushId)(entityId)).item;
                FSharpOption<LocalEntity<LocationItem>> locOption = JalverenDb.LocationRepository.getLocationByEntityId(id.Item.ToString());
                if (locOption == null)
                {
                    return null;
                }
                LocalEntity<LocationItem> loc = locOption.Value;
                return FSharpOption<MobilePushItem>.Some(MobilePushItem.NewLocationPushItem(loc.entity));
            }
            if (entityId is MobilePushId.RespondentPushId)
            {
                UserId.T id = ((MobilePushId.RespondentPushId)(entityId)).item;
                FSharpOption<LocalEntity<User>> userOption = JalverenDb.UserRepository.getByEntityId(id.Item.ToString());
                if (userOption == null)
                {
                    return null;
                }
                LocalEntity<User> user = userOption.Value;
                return FSharpOption<MobilePushItem>.Some(MobilePushItem.NewRespondentPushItem(user.entity));
            }
            // Route additions carry their whole payload in the id, so no database lookup is made
            // and this case is never dropped.
            if (entityId is MobilePushId.RouteAddLocationId)
            {
                RouteAddLocationInfo routeAddLocationInfo = ((MobilePushId.RouteAddLocationId)(entityId)).item;
                return FSharpOption<MobilePushItem>.Some(MobilePushItem.NewRouteAddLocationPushItem(routeAddLocationInfo));
            }

            // ImagePushId entries reach this point if passed in; ExcludeImages keeps them out of
            // entity pages, and loadAndWrapEntities would drop them.
            return null;
        }
        /// <summary>
        /// The id's kind, the number of its MobilePushId case; an ack names the kind and the id.
        /// </summary>
        internal static int pushIdTypeTag(MobilePushId pushId)
        {
            // Only the case matters, not the carried value, which is why MarkAckedEntryPushed can
            // build a fresh MobilePushId from an ack just to read this number.
            return pushId.Tag;
        }
        /// <summary>
        /// Choose applies tryLoadPushItem to each entry and keeps only the Some results, in page
        /// order, so the array can be shorter than the page: a page of 10 entries where 2 entities
        /// are gone from the database yields 8 items.
        /// </summary>
        internal static MobilePush loadAndWrapEntities(System.Guid scoutId, FSharpList<MobilePushInfoItem> pushItems)
        {
            MobilePushItem[] entitiesToPush =
                SeqModule.ToArray(
                    SeqModule.Choose(
                        new PushUtils.TryLoadPushItem(),
                        pushItems
                    )
                );
            return new MobilePush(scoutId, entitiesToPush);

        }
        /// <summary>
        /// Settings are read and entities are loaded eagerly, when this method is called; the
        /// network push happens only when the returned async is started. Throws if no settings are
        /// stored or they are not MobileInitialized, and OptionModule.GetValue throws if ServerUrl
        /// is None.
        /// </summary>
        internal static FSharpAsync<MobilePushResponse> pushEntityPageToServer(FSharpList<MobilePushInfoItem> pushInfoPage)
        {
            // Resolved from the Xamarin.Forms DependencyService now and captured by the closure,
            // so a later run of the async uses this instance.
            ISyncServices syncUtil = DependencyService.Get<ISyncServices>();
            var serverSettingsOption = JalverenDb.MobileSettingsRepository.get();
            if (serverSettingsOption == null)
            {
                throw new System.Exception("failed");
            }
            var serverSettingsInDb = serverSettingsOption.Value;
            MobileSettings serverSettings = serverSettingsInDb.entity;
            InitializedMobileSettings serverDetails;
            if (serverSettings is MobileSettings.MobileInitialized)
            {
                serverDetails = ((MobileSettings.MobileInitialized)(serverSettings)).item;
            }
            else
            {
                throw new System.Exception("failed");
            }
            string endPoint = OptionModule.GetValue(serverDetails.ServerUrl);
            var scoutId = serverDetails.ScoutId.Item;
            MobilePush wrappedToPushEntities = loadAndWrapEntities(scoutId, pushInfoPage);

            // Delay keeps the send from starting until the async runs; since Invoke calls Push
            // each time, starting the same async twice sends the page twice.
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
                new PushUtils.DeferredEntityPush(syncUtil, endPoint, wrappedToPushEntities));

        }
        /// <summary>
        /// Makes the same settings checks and throws the same exceptions as pushEntityPageToServer,
        /// but sends a single file taken from the first entry of the page.
        /// </summary>
        internal static FSharpAsync<MobilePushResponse> pushAttachmentPageToServer(FSharpList<MobilePushInfoItem> pushInfoPage)
        {
            ISyncServices syncUtil = DependencyService.Get<ISyncServices>();
            var serverSettingsOption = JalverenDb.MobileSettingsRepository.get();
            if (serverSettingsOption == null)
            {
                throw new System.Exception("failed");
            }
            var serverSettingsInDb = serverSettingsOption.Value;
            MobileSettings serverSettings = serverSettingsInDb.entity;
            InitializedMobileSettings serverDetails;
            if (serverSettings is MobileSettings.MobileInitialized)
            {
                serverDetails = ((MobileSettings.MobileInitialized)(serverSettings)).item;
            }
            else
            {
                throw new System.Exception("failed");
            }
            string endPoint = OptionModule.GetValue(serverDetails.ServerUrl);
            var scoutId = serverDetails.ScoutId.Item;
            // Seq.Head throws ArgumentException on an empty page, and entries after the first are
            // not sent by this call.
            MobilePushInfoItem pushAttachment = SeqModule.Head(pushInfoPage);
            string fileName;
            // Pages from getAttachmentItemsToPushInPages pass through OnlyImages, so this case
            // holds for them; the string the image id carries is the file name handed to
            // PushAttachment.
            if (pushAttachment.mobilePushId is MobilePushId.ImagePushId)
            {
                fileName = ((MobilePushId.ImagePushId)pushAttachment.mobilePushId).item;
            }
            else
            {
                throw new System.Exception("should always be an image at this point");
            }
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
                new PushUtils.DeferredAttachmentPush(syncUtil, endPoint, scoutId, fileName));

        }
        /// <summary>
        /// Keeps PendingPush entries, drops images, sorts the newest createdTime first and splits
        /// the result into consecutive pages of pageSize. For 5 pending entities with createdTime 1
        /// to 5 and pageSize 2, the pages are [5;4], [3;2] and [1]. An empty or fully pushed queue
        /// gives an empty list, and a pageSize below 1 makes ChunkBySize throw.
        /// </summary>
        internal static FSharpList<FSharpList<MobilePushInfoItem>> getEntityItemsToPushInPages(int pageSize)
        {
            // A snapshot of the stored queue: entries added or acknowledged after this read do not
            // change the pages returned.
            FSharpList<MobilePushInfoItem> pushInfoItems = JalverenDb.MobileToServerPushRepository.get().entity.items;
            FSharpList<MobilePushInfoItem> newestFirst =
                Microsoft.FSharp.Collections.ListModule.SortWith(
                    new PushUtils.NewestEntityFirst(),
                    Microsoft.FSharp.Collections.ListModule.Choose(
                        new PushUtils.ExcludeImages(),
                        ListModule.Filter(
                            new PushUtils.IsPendingEntityPush(),
                            pushInfoItems
                        )
                    )
                );
            FSharpList<FSharpList<MobilePushInfoItem>> itemPushPages =
                Microsoft.FSharp.Collections.ListModule.ChunkBySize(
                    pageSize,
                    newestFirst
                );
            return itemPushPages;
        }
        /// <summary>
        /// Works like getEntityItemsToPushInPages, with the same pending filter and newest-first
        /// order, but keeps only ImagePushId entries. With pageSize 1 each page holds one image,
        /// which matches pushAttachmentPageToServer's use of the page head.
        /// </summary>
        internal static FSharpList<FSharpList<MobilePushInfoItem>> getAttachmentItemsToPushInPages(int pageSize)
        {
            FSharpList<MobilePushInfoItem> pushInfoItems = JalverenDb.MobileToServerPushRepository.get().entity.items;
            FSharpList<MobilePushInfoItem> newestFirst =
                Microsoft.FSharp.Collections.ListModule.SortWith(
                    new PushUtils.NewestAttachmentFirst(),
                    Microsoft.FSharp.Collections.ListModule.Choose(
                        new PushUtils.OnlyImages(),
                        ListModule.Filter(
                            new PushUtils.IsPendingAttachmentPush(),
                            pushInfoItems
                        )
                    )
                );
            FSharpList<FSharpList<MobilePushInfoItem>> itemPushPages =
                Microsoft.FSharp.Collections.ListModule.ChunkBySize(
                    pageSize,
                    newestFirst
                );
            return itemPushPages;
        }
        /// <summary>
        /// Each ack is applied by MarkAckedEntryPushed in array order, and an empty PushedAckItems
        /// leaves the queue unchanged. Entries the server did not ack stay PendingPush, so the next
        /// paging call picks them up again.
        /// </summary>
        internal static void updateAcknowledgedPage(MobilePushResponse serverResponse)
        {
            MobilePushResponseItem[] pushedAckItems = serverResponse.PushedAckItems;
            Microsoft.FSharp.Collections.SeqModule.Iterate(new PushUtils.MarkAckedEntryPushed(), pushedAckItems);
        }
        /// <summary>
        /// Wraps tryLoadPushItem as an F# function value so that SeqModule.Choose can call it.
        /// </summary>
        [System.Serializable]
        internal sealed class TryLoadPushItem : FSharpFunc<MobilePushInfoItem, FSharpOption<MobilePushItem>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal TryLoadPushItem()
            {
            }

            public override FSharpOption<MobilePushItem> Invoke(MobilePushInfoItem pushItem)
            {
                return PushUtils.tryLoadPushItem(pushItem);
            }
        }

        /// <summary>
        /// Continuation for Bind that returns the server's response unchanged, as the result of the
        /// async.
        /// </summary>
        [System.Serializable]
        internal sealed class ReturnPushResponse : FSharpFunc<MobilePushResponse, FSharpAsync<MobilePushResponse>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ReturnPushResponse()
            {
            }

            public override FSharpAsync<MobilePushResponse> Invoke(MobilePushResponse _arg3)
            {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Return(_arg3);
            }
        }

        /// <summary>
        /// Closure passed to Delay. It holds the service, the endpoint and the payload that is
        /// already loaded, so Invoke can start the push whenever the async runs.
        /// </summary>
        [System.Serializable]
        internal sealed class DeferredEntityPush : FSharpFunc<Unit, FSharpAsync<MobilePushResponse>>
        {
            public ISyncServices syncUtil;
            public string endPoint;
            public MobilePush wrappedToPushEntities;
            [System.Diagnostics.DebuggerNonUserCode]
            internal DeferredEntityPush(ISyncServices syncUtil, string endPoint, MobilePush wrappedToPushEntities)
            {
                this.syncUtil = syncUtil;
                this.endPoint = endPoint;
                this.wrappedToPushEntities = wrappedToPushEntities;
            }

            public override FSharpAsync<MobilePushResponse> Invoke(Unit unitVar)
            {
                // AwaitTask turns the Task from Push into an async. If the task fails, the async
                // raises the error when run and ReturnPushResponse is not reached.
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Bind
                    (
                    Microsoft.FSharp.Control.FSharpAsync.AwaitTask(syncUtil.Push(wrappedToPushEntities, endPoint)),
                    new ReturnPushResponse()
                    );
            }
        }

        /// <summary>
        /// Builds a response with a single AttachmentPushedAck from the string that
        /// PushAttachment's task yields, stamped with the scout id. MarkAckedEntryPushed then uses
        /// that string as the key of the image entry to mark.
        /// </summary>
        [System.Serializable]
        internal sealed class AttachmentAckToResponse : FSharpFunc<string, FSharpAsync<MobilePushResponse>>
        {
            public System.Guid scoutId;
            [System.Diagnostics.DebuggerNonUserCode]
            internal AttachmentAckToResponse(System.Guid scoutId)
            {
                this.scoutId = scoutId;
            }

            public override FSharpAsync<MobilePushResponse> Invoke(string _arg4)
            {
                var attachmentAck = MobilePushResponseItem.NewAttachmentPushedAck(_arg4);
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Return(
                    new MobilePushResponse(scoutId, new MobilePushResponseItem[] { attachmentAck }));
            }
        }

        /// <summary>
        /// Works like DeferredEntityPush but for one file: the upload starts only when the async
        /// runs, and AttachmentAckToResponse turns its result into a response.
        /// </summary>
        [System.Serializable]
        internal sealed class DeferredAttachmentPush : FSharpFunc<Unit, FSharpAsync<MobilePushResponse>>
        {
            public ISyncServices syncUtil;
            public string endPoint;
            public System.Guid scoutId;
            public string fileName;
            [System.Diagnostics.DebuggerNonUserCode]
            internal DeferredAttachmentPush(ISyncServices syncUtil, string endPoint, System.Guid scoutId, string fileName)
            {
                this.syncUtil = syncUtil;
                this.endPoint = endPoint;
                this.scoutId = scoutId;
                this.fileName = fileName;
            }

            public override FSharpAsync<MobilePushResponse> Invoke(Unit unitVar)
            {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Bind
                    (
                    FSharpAsync.AwaitTask(syncUtil.PushAttachment(fileName, endPoint)),
                    new AttachmentAckToResponse(scoutId)
                    );
            }
        }

        /// <summary>
        /// Comparer for SortWith that gives descending createdTime by comparing b against a. For
        /// a.createdTime 10 and b.createdTime 5 it returns -1, so the newer a sorts first. Equal
        /// times return 0, and because List.sortWith is stable they keep their queue order.
        /// </summary>
        [System.Serializable]
        internal sealed class NewestEntityFirst : OptimizedClosures.FSharpFunc<MobilePushInfoItem, MobilePushInfoItem, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal NewestEntityFirst()
            {
            }

            public override int Invoke(MobilePushInfoItem a, MobilePushInfoItem b)
            {
                int createdTime = b.createdTime;
                int createdTime2 = a.createdTime;
                if (createdTime < createdTime2)
                {
                    return -1;
                }
                return (createdTime > createdTime2) ? 1 : 0;
            }
        }

        /// <summary>
        /// Choose function that returns None for ImagePushId entries and passes every other case
        /// through unchanged, so entity pages carry no images.
        /// </summary>
        [System.Serializable]
        internal sealed class ExcludeImages : FSharpFunc<MobilePushInfoItem, FSharpOption<MobilePushInfoItem>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ExcludeImages()
            {
            }

            public override FSharpOption<MobilePushInfoItem> Invoke(MobilePushInfoItem x)
            {
                MobilePushId mobilePushId = x.mobilePushId;
                if (mobilePushId is MobilePushId.ImagePushId)
                {
                    return null;
                }
                return FSharpOption<MobilePushInfoItem>.Some(x);
            }
        }

        /// <summary>
        /// Filter run before ExcludeImages in getEntityItemsToPushInPages. Entries with any status
        /// other than PendingPush, such as ones already marked pushed, are left out.
        /// </summary>
        [System.Serializable]
        internal sealed class IsPendingEntityPush : FSharpFunc<MobilePushInfoItem, bool>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal IsPendingEntityPush()
            {
            }

            public override bool Invoke(MobilePushInfoItem x)
            {
                return x.status.Equals(MobilePushStatus.PendingPush, LanguagePrimitives.GenericEqualityComparer);
            }
        }
        /// <summary>
        /// Same descending createdTime order as NewestEntityFirst, for attachment entries.
        /// </summary>
        [System.Serializable]
        internal sealed class NewestAttachmentFirst : OptimizedClosures.FSharpFunc<MobilePushInfoItem, MobilePushInfoItem, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal NewestAttachmentFirst()
            {
            }

            public override int Invoke(MobilePushInfoItem a, MobilePushInfoItem b)
            {
                int createdTime = b.createdTime;
                int createdTime2 = a.createdTime;
                if (createdTime < createdTime2)
                {
                    return -1;
                }
                return (createdTime > createdTime2) ? 1 : 0;
            }
        }

        /// <summary>
        /// Passes only ImagePushId entries and returns None for every other case, so attachment
        /// pages hold just images.
        /// </summary>
        [System.Serializable]
        internal sealed class OnlyImages : FSharpFunc<MobilePushInfoItem, FSharpOption<MobilePushInfoItem>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal OnlyImages()
            {
            }

            public override FSharpOption<MobilePushInfoItem> Invoke(MobilePushInfoItem x)
            {
                if (x.mobilePushId is MobilePushId.ImagePushId)
                {
                    return FSharpOption<MobilePushInfoItem>.Some(x);
                }
                return null;
            }
        }

        /// <summary>
        /// Keeps only entries whose status is PendingPush, as IsPendingEntityPush does.
        /// </summary>
        [System.Serializable]
        internal sealed class IsPendingAttachmentPush : FSharpFunc<MobilePushInfoItem, bool>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal IsPendingAttachmentPush()
            {
            }

            public override bool Invoke(MobilePushInfoItem x)
            {
                return x.status.Equals(MobilePushStatus.PendingPush, LanguagePrimitives.GenericEqualityComparer);
            }
        }
        /// <summary>
        /// Maps one ack to the push id type tag and string key that identify its queued entry, and
        /// marks that entry Pushed in the stored queue, so the next push leaves it out.
        /// </summary>
        [System.Serializable]
        internal sealed class MarkAckedEntryPushed : FSharpFunc<MobilePushResponseItem, Unit>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal MarkAckedEntryPushed()
            {
            }

            public override Unit Invoke(MobilePushResponseItem x)
            {
                string mid;
                int typeTag2;
                // Each branch rebuilds the MobilePushId case the acked item was queued under, only
                // to read its tag. The key is the string form of the carried id.
                if (x is MobilePushResponseItem.SurveyResultPushedAck)
                {
                    System.Guid id = ((MobilePushResponseItem.SurveyResultPushedAck)(x)).Item;
                    typeTag2 = PushUtils.pushIdTypeTag(MobilePushId.NewSurveyResultPushId(SurveyResultId.create(id)));
                    mid = id.ToString();
                }
                else if (x is MobilePushResponseItem.ScoutTaskPushedAck)
                {
                    System.Guid id = ((MobilePushResponseItem.ScoutTaskPushedAck)(x)).Item;
                    typeTag2 = PushUtils.pushIdTypeTag(MobilePushId.NewTaskPushId(ScoutTaskId.create(id)));
                    mid = id.ToString();
                }
                else if (x is MobilePushResponseItem.AttachmentPushedAck)
                {
                    // Attachment acks already carry the string key, so it is used as is.
                    string id = ((MobilePushResponseItem.AttachmentPushedAck)(x)).Item;                    
                    typeTag2 = PushUtils.pushIdTypeTag(MobilePushId.NewImagePushId(id));
                    mid = id;
                }
                else if (x is MobilePushResponseItem.LocationPushAck)
                {
                    System.Guid id = ((MobilePushResponseItem.LocationPushAck)(x)).Item;
                    typeTag2 = PushUtils.pushIdTypeTag(MobilePushId.NewLocationPushId(LocationId.create(id)));
                    mid = id.ToString();
                }
                else if (x is MobilePushResponseItem.RouteAddLocationPushAck)
                {
                    RouteAddLocationInfo loc = ((MobilePushResponseItem.RouteAddLocationPushAck)(x)).Item;
                    typeTag2 = PushUtils.pushIdTypeTag(MobilePushId.NewRouteAddLocationId(loc));
                    // Route additions are keyed by the string form of their LocationId, not by the
                    // whole info.
                    mid = loc.LocationId.ToString();
                }
                else
                {
                    // Any ack not matched above is cast to RespondentPushAck, so an ack case other
                    // than these six would make the cast throw InvalidCastException.
                    System.Guid id = ((MobilePushResponseItem.RespondentPushAck)(x)).Item;
                    typeTag2 = PushUtils.pushIdTypeTag(MobilePushId.NewRespondentPushId(UserId.create(id)));
                    mid = id.ToString();
                }
                // The queue is read and saved once per ack, so each ack sees the changes of the
                // acks before it. markPushed receives the tag and key used to find the entry.
                var queue = JalverenDb.MobileToServerPushRepository.get();
                JalverenDb.MobileToServerPushRepository.save(queue.UpdateEntity(MobilePushService.markPushed(typeTag2, mid, queue.entity)));
                // Null is the Unit value this F# function returns.
                return null;
            }
        }
    }
}
