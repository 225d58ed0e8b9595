/*
 * Builds an F# string-to-string function that puts a captured value, printed with %A, in front of
 * " - " and a given text. ToStringFunction captures the value in a FormatLabelFunc. Its Invoke
 * builds a curried printf formatter from "%A - %s", wraps it in CurriedFormatFunc, and applies it
 * to the value and the text in one call. CurriedFormatFunc and ForwardingStringFunc only pass each
 * call on to the function they wrap, so the caller gets the formatter's string unchanged.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace App.Logging
{
    internal static partial class DomainMessageComparer
    {
        /// <summary>
        /// The label formatter DomainMessage.ToString passes each case's text to: the value with
        /// %A, then " - " and the text.
        /// </summary>
        internal static FSharpFunc<string, string> ToStringFunction<a>(a argument)
        {
            return new DomainMessageComparer.FormatLabelFunc<a>(argument);
        }

        [Serializable]
        internal sealed class ForwardingStringFunc : FSharpFunc<string, string>
        {
            [DebuggerNonUserCode]
            internal ForwardingStringFunc(FSharpFunc<string, string> inner)
            {
                this.Inner = inner;
            }

            public override string Invoke(string arg20)
            {
                // Pure pass-through: the text goes to the wrapped function and its result comes
                // back as is.
                return Inner.Invoke(arg20);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, string> Inner;
        }

        [Serializable]
        internal sealed class CurriedFormatFunc<a> : FSharpFunc<a, FSharpFunc<string, string>>
        {
            [DebuggerNonUserCode]
            internal CurriedFormatFunc(FSharpFunc<a, FSharpFunc<string, string>> inner)
            {
                this.Inner = inner;
            }

            public override FSharpFunc<string, string> Invoke(a arg10)
            {
                FSharpFunc<string, string> next = Inner.Invoke(arg10);
                // Wrapping the partly applied formatter adds no behaviour, so the final string is
                // the same as calling next directly.
                return new DomainMessageComparer.ForwardingStringFunc(next);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<a, FSharpFunc<string, string>> Inner;
        }

        [Serializable]
        internal sealed class FormatLabelFunc<a> : FSharpFunc<string, string>
        {
            [DebuggerNonUserCode]
            internal FormatLabelFunc(a argument)
            {
                this.Argument = argument;
            }

            public override string Invoke(string s)
            {
                // The formatter is rebuilt on every Invoke, so no formatter state is kept between
                // calls; it takes the value first and then the text.
                FSharpFunc<a, FSharpFunc<string, string>> formatter = PrintfModule.PrintFormatToStringThen<FSharpFunc<a, FSharpFunc<string, string>>>(new PrintfFormat<FSharpFunc<a, FSharpFunc<string, string>>, Unit, string, string, Tuple<a, string>>("%A - %s"));
                // InvokeFast gives both arguments in one call; for example, Argument 42 and s
                // "started" give "42 - started".
                return FSharpFunc<a, string>.InvokeFast<string>(new DomainMessageComparer.CurriedFormatFunc<a>(formatter), Argument, s);
            }

            public a Argument;
        }
    }
}
