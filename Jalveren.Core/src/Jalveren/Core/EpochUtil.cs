/*
 * Converts between DateTime and whole seconds counted from the epoch in EpochHolder, in both
 * directions.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class EpochUtil
    {
        [CompilationMapping(SourceConstructFlags.Value)]
        public static DateTime epoch
        {
            [DebuggerNonUserCode]
            get
            {
                return App.Logging.EpochHolder.EpochStart;
            }
        }

        public static int toEpoch(DateTime date)
        {
            TimeSpan timeSpan = date - EpochUtil.epoch;
            // The cast drops the fractional part toward zero, so 1.9 seconds gives 1 and dates
            // before the epoch give negative values.
            return (int)timeSpan.TotalSeconds;
        }

        public static DateTime fromEpoch(int epochTS)
        {
            // The result has Unspecified kind, so fromEpoch(toEpoch(d)) loses d's kind and any
            // fraction of a second.
            return EpochUtil.epoch.AddSeconds((double)epochTS);
        }
    }
}
