/*
 * Reads recent mobile log entries from the local repository and packages them into a
 * MobileLogWrapper, either all entries or only error entries. Each wrap method pulls its list from
 * the matching query method, sorts it newest first by MobileTimeStamp, and keeps at most the first
 * 100.
 */
using Jalveren.Core.Mobile;
using Jalveren.Core.Mobile.Repository;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;

namespace Jalveren.Core.Mobile 
{
    public static class PushLogs
    {        
        internal static FSharpList<MobileLog> getAllLogsForLastFewHours()
        {
            // Unwraps each stored LocalEntity to its MobileLog. The 0.1 argument sets
            // the time window.
            return SeqModule.ToList(SeqModule.Map(FSharpFunc<LocalEntity<MobileLog>, MobileLog>.FromConverter(x => x.Entity), JalverenDb.MobileLogRepository.get(0.1)));
        }

        /// <summary>
        /// Uses the same repository window and unwrapping as getAllLogsForLastFewHours, then keeps
        /// only entries whose LogType equals LogTypeError under F# generic equality.
        /// </summary>
        internal static FSharpList<MobileLog> getErrorsForLastFewHours()
        {
            return SeqModule.ToList(SeqModule.Filter(FSharpFunc<MobileLog, bool>.FromConverter(x => x.LogType.Equals((object)MobileLogType.LogTypeError, LanguagePrimitives.GenericEqualityComparer)),
                                    SeqModule.Map(FSharpFunc<LocalEntity<MobileLog>, MobileLog>.FromConverter(x => x.Entity), JalverenDb.MobileLogRepository.get(0.1))));
        }

        internal static MobileLogWrapper wrapAllLogs()
        {
            // Comparing b to a reverses the usual order, so the latest timestamp comes first.
            // MapIndexed turns index 100 and above into None (null), and Choose drops those. So
            // 250 logs become the newest 100, and an empty list stays empty.
            return new MobileLogWrapper(ListModule.Choose(FSharpFunc<FSharpOption<MobileLog>, FSharpOption<MobileLog>>.FromConverter(x => x),
                                    ListModule.MapIndexed(FSharpFunc<int, FSharpFunc<MobileLog, FSharpOption<MobileLog>>>.FromConverter(i => FSharpFunc<MobileLog, FSharpOption<MobileLog>>.FromConverter(x => i < 100 ? FSharpOption<MobileLog>.Some(x) : null)),
                                    ListModule.SortWith(FSharpFunc<MobileLog, FSharpFunc<MobileLog, int>>.FromConverter(a => FSharpFunc<MobileLog, int>.FromConverter(b => LanguagePrimitives.HashCompare.GenericComparisonIntrinsic<DateTime>(b.MobileTimeStamp, a.MobileTimeStamp))),
                                    getAllLogsForLastFewHours()))));
        }

        internal static MobileLogWrapper wrapErrors()
        {
            // Applies the same newest-first sort and 100-entry cap as wrapAllLogs, but to the
            // error-only list.
            return new MobileLogWrapper(ListModule.Choose(FSharpFunc<FSharpOption<MobileLog>, FSharpOption<MobileLog>>.FromConverter(x => x),
                                    ListModule.MapIndexed(FSharpFunc<int, FSharpFunc<MobileLog, FSharpOption<MobileLog>>>.FromConverter(i => FSharpFunc<MobileLog, FSharpOption<MobileLog>>.FromConverter(x => i < 100 ? FSharpOption<MobileLog>.Some(x) : null)),
                                    ListModule.SortWith(FSharpFunc<MobileLog, FSharpFunc<MobileLog, int>>.FromConverter(a => FSharpFunc<MobileLog, int>.FromConverter(b => LanguagePrimitives.HashCompare.GenericComparisonIntrinsic<DateTime>(b.MobileTimeStamp, a.MobileTimeStamp))),
                                    getErrorsForLastFewHours()))));
        }
    }
}
