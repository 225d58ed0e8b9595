using System;
using Jalveren.Core.Mobile.Repository;
using Microsoft.FSharp.Core;

namespace Jalveren.Core.Mobile
{
    /// <summary>
    /// What the device knows once a scout has logged in against the server: the scout, the local
    /// login (mobile and PIN), the last sync, the server's token and the server's address.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class InitializedMobileSettings
    {
        internal UserId.T scoutId;
        internal LocalLoginInfo loginInfo;
        internal SyncInfo syncInfo;
        internal ServerToken serverToken;
        internal FSharpOption<string> serverUrl;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public UserId.T ScoutId => scoutId;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public LocalLoginInfo LoginInfo => loginInfo;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public SyncInfo SyncInfo => syncInfo;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public ServerToken ServerToken => serverToken;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpOption<string> ServerUrl => serverUrl;

        public InitializedMobileSettings(UserId.T scoutId, LocalLoginInfo loginInfo, SyncInfo syncInfo, ServerToken serverToken, FSharpOption<string> serverUrl)
        {
            this.scoutId = scoutId;
            this.loginInfo = loginInfo;
            this.syncInfo = syncInfo;
            this.serverToken = serverToken;
            this.serverUrl = serverUrl;
        }
    }

    /// <summary>
    /// The device's settings: not yet set up, or set up by a scout's login.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class MobileSettings
    {
        internal static readonly MobileSettings _unique_MobileNotInitialized = new _MobileNotInitialized();

        internal readonly int _tag;

        internal MobileSettings(int tag)
        {
            _tag = tag;
        }

        public int Tag => _tag;

        public static MobileSettings MobileNotInitialized { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get { return _unique_MobileNotInitialized; } }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static MobileSettings NewMobileInitialized(InitializedMobileSettings item) => new MobileInitialized(item);

        public bool IsMobileInitialized => _tag == 1;

        [Serializable]
        internal class _MobileNotInitialized : MobileSettings
        {
            internal _MobileNotInitialized() : base(0) { }
        }

        [Serializable]
        public class MobileInitialized : MobileSettings
        {
            internal readonly InitializedMobileSettings item;

            internal MobileInitialized(InitializedMobileSettings item) : base(1)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public InitializedMobileSettings Item => item;
        }
    }

    public static class MobileSettingsService
    {
        /// <summary>
        /// The settings with the given sync stamps as their last sync; settings not yet set up
        /// stay as they are.
        /// </summary>
        public static MobileSettings setLastSyncInfo(int serverTick, int mobileTick, MobileSettings settings)
        {
            if (!(settings is MobileSettings.MobileInitialized initialized))
            {
                return settings;
            }
            var s = initialized.Item;
            return MobileSettings.NewMobileInitialized(new InitializedMobileSettings(s.ScoutId, s.LoginInfo,
                SyncInfo.NewLastSync(new LastSyncInfo(serverTick, mobileTick)), s.ServerToken, s.ServerUrl));
        }
    }

    /// <summary>
    /// The settings as the pages read them: plain values, none null (MobileSettingsServiceM.map).
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class JalverenMobileSettingsFlat
    {
        internal Guid scoutId;
        internal LoginInfoFlat login;
        internal LastSyncFlat lastSyncInfo;
        internal TokenInfoFlat token;
        internal string serverUrl;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Guid ScoutId => scoutId;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public LoginInfoFlat Login => login;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public LastSyncFlat LastSyncInfo => lastSyncInfo;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public TokenInfoFlat Token => token;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public string ServerUrl => serverUrl;

        public JalverenMobileSettingsFlat(Guid scoutId, LoginInfoFlat login, LastSyncFlat lastSyncInfo, TokenInfoFlat token, string serverUrl)
        {
            this.scoutId = scoutId;
            this.login = login;
            this.lastSyncInfo = lastSyncInfo;
            this.token = token;
            this.serverUrl = serverUrl;
        }
    }

    /// <summary>
    /// The writes a server login makes (LoginToServer) and a PIN change (ChangePasswordViewModel).
    /// </summary>
    public static partial class MobileSettingsServiceM
    {
        /// <summary>
        /// Sets the device up for the scout, or moves set-up settings to another scout, keeping
        /// the rest.
        /// </summary>
        public static JalverenMobileSettingsFlat updateScoutId(Guid scoutId) =>
            update(s => new InitializedMobileSettings(UserId.create(scoutId), s.LoginInfo, s.SyncInfo, s.ServerToken, s.ServerUrl), true);

        public static JalverenMobileSettingsFlat updateUrl(string url) =>
            update(s => new InitializedMobileSettings(s.ScoutId, s.LoginInfo, s.SyncInfo, s.ServerToken, FSharpOption<string>.Some(url)), false);

        public static JalverenMobileSettingsFlat updateToken(string token) =>
            update(s => new InitializedMobileSettings(s.ScoutId, s.LoginInfo, s.SyncInfo, ServerToken.NewToken(token), s.ServerUrl), false);

        public static JalverenMobileSettingsFlat updateLoginInfo(string mobile, string pin) =>
            update(s => new InitializedMobileSettings(s.ScoutId, LocalLoginInfo.NewLoginInfo(new ScoutLocalLoginInfo(mobile, pin)), s.SyncInfo, s.ServerToken, s.ServerUrl), false);

        /// <summary>
        /// Saves the change to the stored settings and returns them flattened. Only updateScoutId
        /// sets a device up (no login, never synced, no token, no server yet); on a device not set
        /// up the other changes have nothing to change.
        /// </summary>
        static JalverenMobileSettingsFlat update(Func<InitializedMobileSettings, InitializedMobileSettings> change, bool setsUp)
        {
            var stored = JalverenDb.MobileSettingsRepository.get();
            var settings = stored == null ? MobileSettings.MobileNotInitialized : stored.Value.Entity;
            var initialized = settings as MobileSettings.MobileInitialized;
            if (initialized == null && !setsUp)
            {
                return map(settings);
            }
            var current = initialized != null ? initialized.Item
                : new InitializedMobileSettings(null, LocalLoginInfo.NoLoginInfo, SyncInfo.NeverSynced, ServerToken.NoToken, null);
            var updated = MobileSettings.NewMobileInitialized(change(current));
            JalverenDb.MobileSettingsRepository.save(MobileSettingsMapping.createLocalEntity(updated));
            return map(updated);
        }
    }
}
