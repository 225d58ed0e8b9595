/*
 * Turns raw text into length-limited wrapper values by chaining three steps: a parse step, a trim
 * step, and a validator that checks the trimmed length and wraps the text in String100, String50
 * or String20. RawStringParser, the parse building block here, refuses null or blank text as
 * Missing. Results use Chessie's Result, where Ok carries a value with a list of messages and Bad
 * carries the list of errors; the trim and validate steps pass a Bad on untouched, so an earlier
 * failure is the one reported. LengthPipeline runs the steps in order, and each sized pipeline
 * takes its parse step from StringValidators at construction.
 */
using System;
using System.Diagnostics;
using Chessie.ErrorHandling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    /// <summary>
    /// Strings with a length limit. Each StringNN holds text that passed its parser: not null or
    /// blank, trimmed, and no longer than NN characters. The parsers are the start-up values in
    /// App.Logging.StringValidators, built from the closures below.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class WrappedString
    {
        /// <summary>
        /// Lets callers read the text of any wrapper without knowing its limit.
        /// </summary>
        public interface IWrappedString
        {
            string Value { get; }
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class String100 : SingleCaseUnion<String100, string>, IWrappedString
        {
            /// <summary>
            /// The constructor and NewString100 store the text as given; the 100-character limit is
            /// applied by Length100Validator before it calls NewString100.
            /// </summary>
            internal String100(string item) : base(item) { }

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static String100 NewString100(string item) { return new String100(item); }

            /// <summary>
            /// Explicit implementation: Value is reachable only through an IWrappedString
            /// reference, not on String100 itself; String50 and String20 do the same.
            /// </summary>
            string IWrappedString.Value { get { return item; } }
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class String50 : SingleCaseUnion<String50, string>, IWrappedString
        {
            internal String50(string item) : base(item) { }

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static String50 NewString50(string item) { return new String50(item); }

            string IWrappedString.Value { get { return item; } }
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class String20 : SingleCaseUnion<String20, string>, IWrappedString
        {
            internal String20(string item) : base(item) { }

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static String20 NewString20(string item) { return new String20(item); }

            string IWrappedString.Value { get { return item; } }
        }

        /// <summary>
        /// Why a text was refused: Missing (null or blank), MustNotBeLongerThan the limit, or
        /// DoesntMatchPattern.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public class StringError
        {
            /// <summary>
            /// 0 is Missing, 1 MustNotBeLongerThan, 2 DoesntMatchPattern; the subclasses pass these
            /// through the constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// Missing carries no data, so every read of Missing returns this one instance.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly StringError _unique_Missing = new StringError(0);

            internal StringError(int _tag)
            {
                this._tag = _tag;
            }

            public int Tag
            {
                get { return _tag; }
            }

            public static StringError Missing
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get { return _unique_Missing; }
            }

            /// <summary>
            /// Builds a new instance on each call; the number is the limit, not the text's length.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static StringError NewMustNotBeLongerThan(int item)
            {
                return new MustNotBeLongerThan(item);
            }

            /// <summary>
            /// Formats through F#'s %+A structured printer, which writes the case name and any
            /// field.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<StringError, string>>(
                    new PrintfFormat<FSharpFunc<StringError, string>, Unit, string, string, StringError>("%+A")).Invoke(this);
            }

            [Serializable]
            public class MustNotBeLongerThan : StringError
            {
                internal readonly int item;

                internal MustNotBeLongerThan(int item) : base(1)
                {
                    this.item = item;
                }

                /// <summary>
                /// The limit the text went over.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                public int Item
                {
                    get { return item; }
                }
            }

            [Serializable]
            public class DoesntMatchPattern : StringError
            {
                internal readonly string item;

                internal DoesntMatchPattern(string item) : base(2)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                public string Item
                {
                    get { return item; }
                }
            }
        }

        /// <summary>
        /// Parses a text into a String100: Missing when null or blank, else trimmed and refused
        /// with MustNotBeLongerThan 100 past 100 characters.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static FSharpFunc<string, Result<String100, StringError>> string100R
        {
            // Each read returns whatever StringValidators.Text100Parser holds at that moment.
            get { return App.Logging.StringValidators.Text100Parser; }
        }

        /// <summary>
        /// The first step of every parser: null, empty and whitespace-only text is Missing.
        /// </summary>
        [Serializable]
        internal class RawStringParser : FSharpFunc<string, Result<string, StringError>>
        {
            /// <summary>
            /// Example: null, an empty string and "   " each give Bad [Missing]; "  ab " gives Ok
            /// with the text still untrimmed and an empty message list, since trimming is the next
            /// step's work.
            /// </summary>
            public override Result<string, StringError> Invoke(string s)
            {
                if (string.IsNullOrWhiteSpace(s))
                {
                    return Result<string, StringError>.NewBad(FSharpList<StringError>.Cons(StringError.Missing, FSharpList<StringError>.Empty));
                }
                return Result<string, StringError>.NewOk(s, FSharpList<StringError>.Empty);
            }
        }

        /// <summary>
        /// Neither subclass adds behaviour; both act exactly as RawStringParser.
        /// </summary>
        [Serializable]
        internal sealed class CheckedStringParser : RawStringParser
        {
        }

        [Serializable]
        internal sealed class PlainStringParser : RawStringParser
        {
        }

        /// <summary>
        /// Trims a parsed text; a failure passes through.
        /// </summary>
        [Serializable]
        internal class ResultTrimmer : FSharpFunc<Result<string, StringError>, Result<string, StringError>>
        {
            /// <summary>
            /// An Ok result keeps its message list and gets a new trimmed value; a Bad result is
            /// returned as the same object.
            /// </summary>
            public override Result<string, StringError> Invoke(Result<string, StringError> result)
            {
                if (result is Result<string, StringError>.Ok ok)
                {
                    return Result<string, StringError>.NewOk(ok.Item1.Trim(), ok.Item2);
                }
                return result;
            }
        }

        /// <summary>
        /// ResultNormalizer and ResultCleaner add nothing and trim exactly as ResultTrimmer.
        /// </summary>
        [Serializable]
        internal sealed class ResultNormalizer : ResultTrimmer
        {
        }

        [Serializable]
        internal sealed class ResultCleaner : ResultTrimmer
        {
        }

        /// <summary>
        /// Wraps a parsed text of at most MaxLength characters; a longer one is refused with
        /// MustNotBeLongerThan MaxLength, and a failure passes through.
        /// </summary>
        [Serializable]
        internal abstract class LengthValidator<W> : FSharpFunc<Result<string, StringError>, Result<W, StringError>>
        {
            internal readonly int MaxLength;

            internal readonly Func<string, W> Wrap;

            internal LengthValidator(int maxLength, Func<string, W> wrap)
            {
                MaxLength = maxLength;
                Wrap = wrap;
            }

            public override Result<W, StringError> Invoke(Result<string, StringError> result)
            {
                // A Bad result keeps its error list and only changes its value type, so an error
                // from an earlier step reaches the caller unchanged.
                if (result is Result<string, StringError>.Bad bad)
                {
                    return Result<W, StringError>.NewBad(bad.Item);
                }
                Result<string, StringError>.Ok ok = (Result<string, StringError>.Ok)result;
                // The check counts UTF-16 code units of the already trimmed text: two spaces, 20
                // letters and two spaces pass String20, while 21 letters after trimming fail.
                if (ok.Item1.Length > MaxLength)
                {
                    // The error holds the limit, not the measured length: a 120-character text
                    // gives MustNotBeLongerThan 100.
                    return Result<W, StringError>.NewBad(FSharpList<StringError>.Cons(StringError.NewMustNotBeLongerThan(MaxLength), FSharpList<StringError>.Empty));
                }
                // Messages from earlier Ok steps are carried onto the wrapped value.
                return Result<W, StringError>.NewOk(Wrap(ok.Item1), ok.Item2);
            }
        }

        [Serializable]
        internal sealed class Length100Validator : LengthValidator<String100>
        {
            /// <summary>
            /// Each sized validator pairs its limit with the matching factory, so limit and wrapper
            /// type are fixed together in one place.
            /// </summary>
            internal Length100Validator() : base(100, String100.NewString100) { }
        }

        [Serializable]
        internal sealed class Length50Validator : LengthValidator<String50>
        {
            internal Length50Validator() : base(50, String50.NewString50) { }
        }

        [Serializable]
        internal sealed class Length20Validator : LengthValidator<String20>
        {
            internal Length20Validator() : base(20, String20.NewString20) { }
        }

        /// <summary>
        /// parse >> clean >> validate: the composed parser of one StringNN.
        /// </summary>
        [Serializable]
        internal abstract class LengthPipeline<W> : FSharpFunc<string, Result<W, StringError>>
        {
            /// <summary>
            /// The three steps are public, mutable fields; assigning one changes what every later
            /// Invoke on this pipeline runs.
            /// </summary>
            public FSharpFunc<string, Result<string, StringError>> Parse;

            public FSharpFunc<Result<string, StringError>, Result<string, StringError>> Clean;

            public FSharpFunc<Result<string, StringError>, Result<W, StringError>> Validate;

            internal LengthPipeline(FSharpFunc<string, Result<string, StringError>> parse, FSharpFunc<Result<string, StringError>, Result<string, StringError>> clean, FSharpFunc<Result<string, StringError>, Result<W, StringError>> validate)
            {
                Parse = parse;
                Clean = clean;
                Validate = validate;
            }

            public override Result<W, StringError> Invoke(string s)
            {
                // Order matters: trimming touches only Ok results, so Trim never meets text the
                // parse step refused, and the length is measured after trimming. Trace for
                // String20 with a parse step acting as RawStringParser and " abc ": Parse gives Ok
                // " abc ", Clean gives Ok "abc", Validate sees 3 ≤ 20 and wraps it.
                return Validate.Invoke(Clean.Invoke(Parse.Invoke(s)));
            }
        }

        /// <summary>
        /// Each pipeline starts with the parser StringValidators sets just before building it.
        /// </summary>
        [Serializable]
        internal sealed class Length100Pipeline : LengthPipeline<String100>
        {
            /// <summary>
            /// The parse step is StringValidators.PlainTextParser, read once when the constructor
            /// runs; a and b are the clean and validate steps.
            /// </summary>
            internal Length100Pipeline(FSharpFunc<Result<string, StringError>, Result<string, StringError>> a, FSharpFunc<Result<string, StringError>, Result<String100, StringError>> b)
                : base(App.Logging.StringValidators.PlainTextParser, a, b) { }
        }

        [Serializable]
        internal sealed class Length50Pipeline : LengthPipeline<String50>
        {
            /// <summary>
            /// Same shape, with StringValidators.PlainTextChecker as the parse step.
            /// </summary>
            internal Length50Pipeline(FSharpFunc<Result<string, StringError>, Result<string, StringError>> a, FSharpFunc<Result<string, StringError>, Result<String50, StringError>> b)
                : base(App.Logging.StringValidators.PlainTextChecker, a, b) { }
        }

        [Serializable]
        internal sealed class Length20Pipeline : LengthPipeline<String20>
        {
            /// <summary>
            /// Same shape, with StringValidators.PlainTextCleaner as the parse step.
            /// </summary>
            internal Length20Pipeline(FSharpFunc<Result<string, StringError>, Result<string, StringError>> a, FSharpFunc<Result<string, StringError>, Result<String20, StringError>> b)
                : base(App.Logging.StringValidators.PlainTextCleaner, a, b) { }
        }
    }
}
