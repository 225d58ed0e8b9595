/*
 * Adds Result helpers for Chessie: bindRA feeds a synchronous Result into a function that returns
 * an async Result, and flatten collapses a Result nested inside a Result. A Bad input goes
 * straight to DelayedBadAsync with its errors. An Ok input goes to DelayedBindAsync, which defers
 * calling f until the async starts, then lets AppendErrorsContinuation combine f's outcome with
 * the input's warnings. The nested classes hold the values that these deferred steps capture.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using Chessie.ErrorHandling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    [CompilationMapping(SourceConstructFlags.Module)]
    [AutoOpen]
    public static partial class ChessieExtend
    {
        [Serializable]
        internal sealed class AppendErrorsContinuation<b, c> : FSharpFunc<Result<b, c>, FSharpAsync<Result<b, c>>>
        {
            [DebuggerNonUserCode]
            internal AppendErrorsContinuation(FSharpList<c> tupledArg1)
            {
                this.tupledArg1 = tupledArg1;
            }

            public override FSharpAsync<Result<b, c>> Invoke(Result<b, c> _arg1)
            {
                FSharpAsyncBuilder defaultAsyncBuilder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                Result<b, c> result;
                // Chessie Results have only the Bad and Ok cases, so the else branch can cast to
                // Ok.
                if (_arg1 is Result<b, c>.Bad)
                {
                    Result<b, c>.Bad errs = (Result<b, c>.Bad)_arg1;
                    FSharpList<c> item = errs.Item;
                    // The new errors come first and the earlier warnings follow; for example, f
                    // giving Bad [e1] after warnings [w1] yields Bad [e1; w1].
                    result = Result<b, c>.NewBad(Operators.op_Append<c>(item, this.tupledArg1));
                }
                else
                {
                    Result<b, c>.Ok ok = (Result<b, c>.Ok)_arg1;
                    // On success, okWithPriorWarnings combines the earlier warnings with the new value and its
                    // warnings.
                    result = ChessieExtend.okWithPriorWarnings<b, c>(this.tupledArg1, ok.Item1, ok.Item2);
                }
                // The combined Result is already computed, so Return adds no further async work.
                return defaultAsyncBuilder.Return<Result<b, c>>(result);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<c> tupledArg1;
        }

        [Serializable]
        internal sealed class DelayedBindClosure<b, c, a> : FSharpFunc<Unit, FSharpAsync<Result<b, c>>>
        {
            [DebuggerNonUserCode]
            internal DelayedBindClosure(FSharpFunc<a, FSharpAsync<Result<b, c>>> f, a tupledArg0, FSharpList<c> tupledArg1)
            {
                this.Binder = f;
                this.tupledArg0 = tupledArg0;
                this.tupledArg1 = tupledArg1;
            }

            public override FSharpAsync<Result<b, c>> Invoke(Unit unitVar)
            {
                // Binder runs on the captured Ok value only when this delayed step runs, and its
                // Result then goes to AppendErrorsContinuation with the earlier warnings.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<Result<b, c>, Result<b, c>>(this.Binder.Invoke(this.tupledArg0), new ChessieExtend.AppendErrorsContinuation<b, c>(this.tupledArg1));
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<a, FSharpAsync<Result<b, c>>> Binder;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public a tupledArg0;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<c> tupledArg1;
        }

        [Serializable]
        internal sealed partial class DelayedErrorsClosure<d, e> : FSharpFunc<Unit, FSharpAsync<Result<e, d>>>
        {
            [DebuggerNonUserCode]
            internal DelayedErrorsClosure(FSharpList<d> errs)
            {
                this.errs = errs;
            }

            public FSharpList<d> errs;
        }

        [Serializable]
        internal sealed class TypeSpecializer : FSharpTypeFunc
        {
            [DebuggerNonUserCode]
            internal TypeSpecializer()
            {
            }

            [DebuggerNonUserCode]
            public override object Specialize<d>()
            {
                // Fixes the error type d first; the ElementSpecializer then fixes the success type
                // e on its own Specialize call.
                return new ChessieExtend.ElementSpecializer<d>(this);
            }
        }

        [Serializable]
        internal sealed class ElementSpecializer<d> : FSharpTypeFunc
        {
            [DebuggerNonUserCode]
            internal ElementSpecializer(ChessieExtend.TypeSpecializer parent)
            {
                this.Parent = parent;
            }

            [DebuggerNonUserCode]
            public override object Specialize<e>()
            {
                return new ChessieExtend.ResultListFunc<d, e>(this.Parent, this);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ChessieExtend.TypeSpecializer Parent;
        }

        [Serializable]
        internal sealed class ResultListFunc<d, e> : FSharpFunc<FSharpList<d>, FSharpAsync<Result<e, d>>>
        {
            [DebuggerNonUserCode]
            internal ResultListFunc(ChessieExtend.TypeSpecializer outer, ChessieExtend.ElementSpecializer<d> inner)
            {
                this.OuterSpecializer = outer;
                this.InnerSpecializer = inner;
            }

            public override FSharpAsync<Result<e, d>> Invoke(FSharpList<d> errs)
            {
                // Sends the error list to DelayedBadAsync with the two type arguments fixed by the
                // specializers.
                return ChessieExtend.DelayedBadAsync<d, e>(errs);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ChessieExtend.TypeSpecializer OuterSpecializer;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ChessieExtend.ElementSpecializer<d> InnerSpecializer;
        }

        [Serializable]
        internal sealed partial class IdentityResultFunc<a, b> : FSharpFunc<Result<a, b>, Result<a, b>>
        {
            [DebuggerNonUserCode]
            internal IdentityResultFunc()
            {
            }
        }

        internal static FSharpAsync<Result<b, c>> DelayedBindAsync<a, b, c>(FSharpFunc<a, FSharpAsync<Result<b, c>>> f, a tupledArg0, FSharpList<c> tupledArg1)
        {
            // Delay keeps f from running when bindRA is called; it runs each time the returned
            // async is started.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Result<b, c>>(new ChessieExtend.DelayedBindClosure<b, c, a>(f, tupledArg0, tupledArg1));
        }

        internal static FSharpAsync<Result<e, d>> DelayedBadAsync<d, e>(FSharpList<d> errs)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Result<e, d>>(new ChessieExtend.DelayedErrorsClosure<d, e>(errs));
        }

        [CompilationArgumentCounts(new int[]
        {
            1,
            1
        })]
        public static FSharpAsync<Result<b, c>> bindRA<a, b, c>(FSharpFunc<a, FSharpAsync<Result<b, c>>> f, Result<a, c> result)
        {
            FSharpTypeFunc fsharpTypeFunc = new ChessieExtend.TypeSpecializer();
            // The call order matters: Specialize<c> fixes the error type and then Specialize<b>
            // fixes the success type, which gives a function from the error list to an async
            // Result<b, c>.
            FSharpFunc<FSharpList<c>, FSharpAsync<Result<b, c>>> fsharpFunc = (FSharpFunc<FSharpList<c>, FSharpAsync<Result<b, c>>>)((FSharpTypeFunc)fsharpTypeFunc.Specialize<c>()).Specialize<b>();
            Result<a, c>.Bad bad;
            if (result is Result<a, c>.Bad)
            {
                bad = (Result<a, c>.Bad)result;
                return ChessieExtend.DelayedBadAsync<c, b>(bad.Item);
            }
            Result<a, c>.Ok ok = (Result<a, c>.Ok)result;
            // Item1 is the Ok value that goes to f, and Item2 holds its warnings, which are
            // carried into the final Result.
            return ChessieExtend.DelayedBindAsync<a, b, c>(f, ok.Item1, ok.Item2);
        }

        public static Result<a, b> flatten<a, b>(Result<Result<a, b>, b> rr)
        {
            // Binds the outer Result with IdentityResultFunc through Chessie's trial builder, so
            // an outer Bad comes back with its own errors.
            return Trial.trial.Bind<Result<a, b>, b, a>(rr, new ChessieExtend.IdentityResultFunc<a, b>());
        }
    }
}
