/*
 * Keeps the epoch start that EpochUtil.epoch returns, as one static value shared by every
 * conversion.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace App.Logging
{
    internal static class EpochHolder
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DateTime EpochStart = new DateTime(1970, 1, 1);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int ReservedCounter;
    }
}
