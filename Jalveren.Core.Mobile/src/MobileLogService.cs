using System;
using System.Globalization;


namespace Jalveren.Core.Mobile
{
    using Repository;
    using static Repository.MobileLogMapping;
    public static class MobileLogService
    {
        public static int logInfo(LogDetails details, string info) => log(MobileLogType.LogTypeInfo, details, info);

        public static int logDebug(LogDetails details, string info) => log(MobileLogType.LogTypeDebug, details, info);

        /// <summary>
        /// Builds a formatted message, looks up the user from the stored mobile settings, then
        /// saves a new MobileLog and returns the repository's save result.
        /// </summary>
        internal static int log(MobileLogType logtype, LogDetails details, string info)
        {
            // An F# format with three %s slots, curried into a function that takes three strings
            // in turn.
            var s = Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<string, string>>>, Microsoft.FSharp.Core.Unit, string, string, Tuple<string, string, string>>("Logging : %s - %s - %s "));
            // Formattable values are rendered with the invariant culture so the text does not vary
            // by device locale; otherwise ToString is used, and null becomes an empty string.
            var foutput = (object)logtype is IFormattable formattableType
                ? formattableType.ToString(null, CultureInfo.InvariantCulture)
                : ((object)logtype)?.ToString() ?? "";

            var sfoutput = (object)details is IFormattable formattableDetails
                ? formattableDetails.ToString(null, CultureInfo.InvariantCulture)
                : ((object)details)?.ToString() ?? "";
            // InvokeFast passes all three strings in a single call instead of applying them one by
            // one.
            var output = Microsoft.FSharp.Core.FSharpFunc<string, string>.InvokeFast<string, string>(s, foutput, sfoutput, info);
            var settings = JalverenDb.MobileSettingsRepository.get();
            // Option.Bind gives None when no settings are stored, and also when the stored entity
            // is not initialized.
            var user_id = Microsoft.FSharp.Core.OptionModule.Bind(Microsoft.FSharp.Core.FSharpFunc<Repository.LocalEntity<MobileSettings>, Microsoft.FSharp.Core.FSharpOption<UserId.T>>.FromConverter(
                (LocalEntity<MobileSettings> e) =>
                {
                    var you = e.Entity;
                    if (you is MobileSettings.MobileInitialized settings1)
                    {
                        var localset = settings1.item;
                        return Microsoft.FSharp.Core.FSharpOption<UserId.T>.Some(localset.ScoutId);
                    }
                    // Null is how F# represents None here.
                    return null;
                }), settings);

            // Each entry gets a fresh Guid and the local time.
            var log = new MobileLog(Guid.NewGuid(), user_id, logtype, details, DateTime.Now, info, "1.0");
            var retres = JalverenDb.MobileLogRepository.save(createLocalEntity(log));
            return retres;
        }
    }
}
