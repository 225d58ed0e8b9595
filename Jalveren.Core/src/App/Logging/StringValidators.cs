/*
 * Builds string parsers as F# function values that return a Chessie Result, with a StringError on
 * failure. Three fields are plain parsers that yield an unwrapped string. The other three are
 * pipelines, each made from a Result-to-Result step and a length validator that yields a wrapped
 * String100, String50 or String20.
 */
using Chessie.ErrorHandling;
using Microsoft.FSharp.Core;
using Jalveren.Core;

namespace App.Logging
{
    internal static class StringValidators
    {
        /// <summary>
        /// A success holds a String100 from the pipeline built in the static constructor, and a
        /// failure holds a StringError.
        /// </summary>
        internal static readonly FSharpFunc<string, Result<WrappedString.String100, WrappedString.StringError>> Text100Parser;

        /// <summary>
        /// Unlike the length-bounded fields, a success here holds a plain string with no wrapper
        /// type.
        /// </summary>
        internal static readonly FSharpFunc<string, Result<string, WrappedString.StringError>> PlainTextParser;

        internal static readonly FSharpFunc<string, Result<WrappedString.String50, WrappedString.StringError>> Text50Parser;

        internal static readonly FSharpFunc<string, Result<string, WrappedString.StringError>> PlainTextChecker;

        internal static readonly FSharpFunc<string, Result<WrappedString.String20, WrappedString.StringError>> Text20Parser;

        internal static readonly FSharpFunc<string, Result<string, WrappedString.StringError>> PlainTextCleaner;

        /// <summary>
        /// The runtime runs this once, before any field is first read, so no caller sees a field
        /// still null.
        /// </summary>
        static StringValidators()
        {
            PlainTextParser = new WrappedString.RawStringParser();
            FSharpFunc<Result<string, WrappedString.StringError>, Result<string, WrappedString.StringError>> a = new WrappedString.ResultTrimmer();
            FSharpFunc<Result<string, WrappedString.StringError>, Result<WrappedString.String100, WrappedString.StringError>> b = new WrappedString.Length100Validator();
            Text100Parser = new WrappedString.Length100Pipeline(a, b);

            PlainTextChecker = new WrappedString.CheckedStringParser();
            // Reassigning the local leaves Text100Parser as it was, since that pipeline already
            // holds the ResultTrimmer instance.
            a = new WrappedString.ResultNormalizer();
            FSharpFunc<Result<string, WrappedString.StringError>, Result<WrappedString.String50, WrappedString.StringError>> c = new WrappedString.Length50Validator();
            Text50Parser = new WrappedString.Length50Pipeline(a, c);

            PlainTextCleaner = new WrappedString.PlainStringParser();
            // Each pipeline takes whichever step a held when it was constructed, so this
            // ResultCleaner is used only by Text20Parser.
            a = new WrappedString.ResultCleaner();
            FSharpFunc<Result<string, WrappedString.StringError>, Result<WrappedString.String20, WrappedString.StringError>> d = new WrappedString.Length20Validator();
            Text20Parser = new WrappedString.Length20Pipeline(a, d);
        }
    }
}
