/*
 * Reads the single mobile settings record from JalverenDb.MobileSettingsRepository and turns its
 * F# union values into flat C# objects for callers. map and mapLoginInfo do the flattening and
 * fill fixed defaults for each case that holds no data. Each query method fetches the record again
 * on every call. The two sync updaters keep one timestamp from the stored record, rewrite the
 * record through MobileSettingsService.setLastSyncInfo, save it and return the flattened result.
 * LoginToServer runs an F# async workflow around a platform sync service and, on success, writes
 * the scout id, url, token and login info in that order.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;
using Jalveren.Core.Mobile.Repository;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Jalveren.Core.Mobile
{
    public static partial class MobileSettingsServiceM
    {
        /// <summary>
        /// Returns Setup with the stored mobile number and pin for the LoginInfo case. Any other
        /// case gives NotSetup with two empty strings.
        /// </summary>
        internal static LoginInfoFlat mapLoginInfo(LocalLoginInfo li)
        {
            if (li.IsLoginInfo)
            {
                var z = (LocalLoginInfo.LoginInfo)li;
                var x = z.Item;
                return new LoginInfoFlat(LocalLoginInfoStatusFlat.Setup, x.Mobile, x.LocalPin);
            }
            else
            {
                return new LoginInfoFlat(LocalLoginInfoStatusFlat.NotSetup, "", "");
            }
        }
        /// <summary>
        /// Flattens the settings for callers that can't match F# unions. Only MobileInitialized
        /// carries data; any other case yields Guid.Empty, a NotSetup login, LastSyncFlat(0, 0),
        /// NoToken and an empty url.
        /// </summary>
        internal static JalverenMobileSettingsFlat map(MobileSettings ms)
        {
            if (ms.IsMobileInitialized)
            {
                var f = (MobileSettings.MobileInitialized)ms;
                var a = f.Item;
                // .Item unwraps the scout id's single-case wrapper to the Guid that the flat
                // result stores.
                var scoutId = a.ScoutId.Item;
                var loginInfo = mapLoginInfo(a.LoginInfo);
                var syncInfo = a.SyncInfo;
                // Both timestamps are copied when a sync has been recorded. Otherwise both are 0,
                // the same pair the uninitialized branch uses.
                var syncInfoFlat = syncInfo.IsLastSync ? new LastSyncFlat(((SyncInfo.LastSync)syncInfo).Item.LastSync_ServerEpochTimestamp, ((SyncInfo.LastSync)syncInfo).Item.LastSync_MobileEpochTimestamp) : new LastSyncFlat(0, 0);
                var serverToken = a.ServerToken;
                // A Token case maps to TokenOk with the token text, and anything else maps to
                // NoToken with an empty string.
                var serverTokenFlat = serverToken.IsToken ? new TokenInfoFlat(ServerTokenStatusFlat.TokenOk, ((ServerToken.Token)serverToken).Item) : new TokenInfoFlat(ServerTokenStatusFlat.NoToken, "");
                // A None url becomes an empty string, so the flat object never carries an F#
                // option.
                var serverUrl = FSharpOption<string>.get_IsSome(a.ServerUrl) ? a.ServerUrl.Value : "";
                return new JalverenMobileSettingsFlat(scoutId, loginInfo, syncInfoFlat, serverTokenFlat, serverUrl);
            }
            else
            {
                return new JalverenMobileSettingsFlat(Guid.Empty,
                    new LoginInfoFlat(LocalLoginInfoStatusFlat.NotSetup, "", ""),
                    new LastSyncFlat(0, 0),
                    new TokenInfoFlat(ServerTokenStatusFlat.NoToken, ""), "");
            }
        }
        /// <summary>
        /// With no stored record the result is Fail with a null value and one message, so callers
        /// must check the status before they use the value.
        /// </summary>
        public static OperationResult<JalverenMobileSettingsFlat> getSettings()
        {
            var settingsOption = JalverenDb.MobileSettingsRepository.get();
            if (FSharpOption<LocalEntity<MobileSettings>>.get_IsSome(settingsOption))
            {
                return new OperationResult<JalverenMobileSettingsFlat>(
                    map(settingsOption.Value.Entity),
                    new string[] { },
                    OperationStatus.OK);
            }
            else
            {
                return new OperationResult<JalverenMobileSettingsFlat>(
                    null,
                    new string[] { "failed to retrieve mobile settings" },
                    OperationStatus.Fail);
            }
        }
        public static bool isMobileInitialized()
        {
            var settingsOption = JalverenDb.MobileSettingsRepository.get();
            if (FSharpOption<LocalEntity<MobileSettings>>.get_IsSome(settingsOption))
            {
                var mobileSettings = settingsOption.Value.Entity;
                return mobileSettings.IsMobileInitialized;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Returns true only when a record exists, it is MobileInitialized and its SyncInfo is the
        /// LastSync case. Every other path returns false.
        /// </summary>
        public static bool initialSyncComplete()
        {
            var settingsOption = JalverenDb.MobileSettingsRepository.get();
            if (FSharpOption<LocalEntity<MobileSettings>>.get_IsSome(settingsOption))
            {
                var mobileSettings = settingsOption.Value.Entity;
                if (mobileSettings.IsMobileInitialized)
                {
                    var a = (MobileSettings.MobileInitialized)mobileSettings;
                    var b = a.Item;
                    return b.SyncInfo.IsLastSync;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Records a new server tick and keeps the stored mobile tick. For example, with a stored
        /// pair of server 500 and mobile 700, UpdateServerLastSync(900) passes 900 and 700 to
        /// setLastSyncInfo. With no record it throws. With a record that isn't initialized or has
        /// no sync yet, the kept tick is 0.
        /// </summary>
        public static JalverenMobileSettingsFlat UpdateServerLastSync(int serverTick)
        {
            var settingsOption = JalverenDb.MobileSettingsRepository.get();
            if (FSharpOption<LocalEntity<MobileSettings>>.get_IsSome(settingsOption))
            {
                var mobileSettings = settingsOption.Value.Entity;
                // This nested conditional falls back to 0 when the settings aren't initialized or
                // no sync has been recorded.
                var mobileTick = mobileSettings.IsMobileInitialized ? ((MobileSettings.MobileInitialized)mobileSettings).Item.SyncInfo.IsLastSync ? ((SyncInfo.LastSync)((MobileSettings.MobileInitialized)mobileSettings).Item.SyncInfo).Item.LastSync_MobileEpochTimestamp : 0 : 0;
                // The updated settings are wrapped in a new local entity before saving. map then
                // flattens this in-memory value rather than reading the record again.
                var updated = MobileSettingsMapping.createLocalEntity(MobileSettingsService.setLastSyncInfo(serverTick, mobileTick, settingsOption.Value.Entity));
                var save = JalverenDb.MobileSettingsRepository.save(updated);
                return map(updated.Entity);
            }
            else
            {
                throw new Exception("not initialized");
            }
        }
        /// <summary>
        /// Works like UpdateServerLastSync in reverse: the caller's mobile tick replaces the stored
        /// one, and the stored server tick, or 0, is kept.
        /// </summary>
        public static JalverenMobileSettingsFlat UpdateMobileLastSync(int mobileTick)
        {
            var settingsOption = JalverenDb.MobileSettingsRepository.get();
            if (FSharpOption<LocalEntity<MobileSettings>>.get_IsSome(settingsOption))
            {
                var mobileSettings = settingsOption.Value.Entity;
                var serverTick = mobileSettings.IsMobileInitialized ? ((MobileSettings.MobileInitialized)mobileSettings).Item.SyncInfo.IsLastSync ? ((SyncInfo.LastSync)((MobileSettings.MobileInitialized)mobileSettings).Item.SyncInfo).Item.LastSync_ServerEpochTimestamp : 0 : 0;
                var updated = MobileSettingsMapping.createLocalEntity(MobileSettingsService.setLastSyncInfo(serverTick, mobileTick, settingsOption.Value.Entity));
                var save = JalverenDb.MobileSettingsRepository.save(updated);
                return map(updated.Entity);
            }
            else
            {
                throw new Exception("not initialized");
            }
        }
        /// <summary>
        /// Checks the pin against the stored one without calling the server. Each failure has its
        /// own message: no record, not initialized, no login info, or a pin mismatch.
        /// </summary>
        public static OperationResult<JalverenMobileSettingsFlat> LoginLocal(string pin)
        {
            var settingsOption = JalverenDb.MobileSettingsRepository.get();
            if (FSharpOption<LocalEntity<MobileSettings>>.get_IsSome(settingsOption))
            {
                var mobileSettings = settingsOption.Value.Entity;
                if (mobileSettings.IsMobileInitialized)
                {
                    var a = (MobileSettings.MobileInitialized)mobileSettings;
                    var b = a.Item;
                    var loginInfo = b.LoginInfo;
                    if (loginInfo.IsLoginInfo)
                    {
                        var c = ((LocalLoginInfo.LoginInfo)loginInfo);
                        var d = c.Item;
                        // string.Equals on two strings compares them ordinally and
                        // case-sensitively.
                        if (string.Equals(d.LocalPin, pin))
                        {
                            return new OperationResult<JalverenMobileSettingsFlat>(
                                map(settingsOption.Value.Entity),
                                new string[] { },
                                OperationStatus.OK);
                        }
                        else
                        {
                            return new OperationResult<JalverenMobileSettingsFlat>(
                                    null,
                                    new string[] { "Invalid Pin" },
                                    OperationStatus.Fail);
                        }
                    }
                    else
                    {
                        return new OperationResult<JalverenMobileSettingsFlat>(
                                null,
                                new string[] { "Login not set, sync with server" },
                                OperationStatus.Fail);
                    }
                }
                else
                {
                    return new OperationResult<JalverenMobileSettingsFlat>(
                                null,
                                new string[] { "Not initialized #2" },
                                OperationStatus.Fail);
                }
            }
            else
            {
                return new OperationResult<JalverenMobileSettingsFlat>(
                                        null,
                                        new string[] { "Not initialized #1" },
                                        OperationStatus.Fail);
            }
        }
        /// <summary>
        /// Logs in to the server and, on success, stores the returned scout id, the endpoint, the
        /// token and the credentials locally.
        /// </summary>
        public static Task<OperationResult<JalverenMobileSettingsFlat>> LoginToServer(string mobile, string pin, string endpoint)
        {
            // The platform service is resolved when LoginToServer is called, before any async work
            // starts.
            var util = Xamarin.Forms.DependencyService.Get<ISyncServices>();
            var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
            // Delay keeps the workflow from running until StartAsTask starts it. Bind waits for
            // the task from util.Login and passes its response on.
            var op = builder.Delay(FSharpFunc<Unit, FSharpAsync<OperationResult<JalverenMobileSettingsFlat>>>.FromConverter(unitVar =>
                builder.Bind(FSharpAsync.AwaitTask(util.Login(mobile, pin, endpoint)), FSharpFunc<ScoutLoginResponse, FSharpAsync<OperationResult<JalverenMobileSettingsFlat>>>.FromConverter(_arg1 =>
                {
                    OperationResult<JalverenMobileSettingsFlat> result;
                    if (_arg1.Success)
                    {
                        // SerializedScout holds JSON for a User union, and only the Scout case
                        // leads to local updates.
                        var user = JsonConvert.DeserializeObject<User>(_arg1.SerializedScout);
                        if (user.IsScout)
                        {
                            var scout = ((User.Scout)user).Item;
                            var scoutId = scout.Id.Item;
                            var token = _arg1.LoginToken;
                            // These three writes run in sequence before updateLoginInfo, whose
                            // returned settings become the value of the OK result.
                            updateScoutId(scoutId);
                            updateUrl(endpoint);
                            updateToken(token);
                            result = new OperationResult<JalverenMobileSettingsFlat>(
                                updateLoginInfo(mobile, pin),
                                new string[] { },
                                OperationStatus.OK);
                        }
                        else
                        {
                            result = new OperationResult<JalverenMobileSettingsFlat>(
                                null,
                                new string[] { "Login failed, unable to deserialize scout" },
                                OperationStatus.Fail);
                        }
                    }
                    else
                    {
                        result = new OperationResult<JalverenMobileSettingsFlat>(
                            null,
                            new string[] { "Login failed" },
                            OperationStatus.Fail);
                    }
                    // Return lifts the chosen result back into the async workflow.
                    return builder.Return(result);
                }))));
            // The null options act as None, so the task starts with default creation options and
            // no cancellation token.
            return FSharpAsync.StartAsTask(op, (FSharpOption<TaskCreationOptions>)null, (FSharpOption<CancellationToken>)null);
        }
    }
}
