// Stand-in for the Chessie.ErrorHandling library, which NuGet does not serve here. It holds only
// the members Jalveren's code calls (Result with its Ok/Bad cases, the trial and asyncTrial
// builders, Trial.lift and the C# Bind extension), written from those callers.
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Chessie.ErrorHandling
{
    /// <summary>A success with its value and warnings, or a failure with its messages.</summary>
    [Serializable]
    public abstract class Result<TSuccess, TMessage>
    {
        /// <summary>
        /// These classes keep reference equality, so two results with the same contents differ,
        /// unlike the F# union in Chessie, which compares them by value.
        /// </summary>
        public sealed class Ok : Result<TSuccess, TMessage>
        {
            public Ok(TSuccess item1, FSharpList<TMessage> item2) { Item1 = item1; Item2 = item2; }
            public TSuccess Item1 { get; }
            public FSharpList<TMessage> Item2 { get; }
        }

        public sealed class Bad : Result<TSuccess, TMessage>
        {
            public Bad(FSharpList<TMessage> item) { Item = item; }
            public FSharpList<TMessage> Item { get; }
        }

        public bool IsBad => this is Bad;

        public static Result<TSuccess, TMessage> NewOk(TSuccess item1, FSharpList<TMessage> item2) => new Ok(item1, item2);
        public static Result<TSuccess, TMessage> NewBad(FSharpList<TMessage> item) => new Bad(item);
        public static Result<TSuccess, TMessage> Succeed(TSuccess value) => new Ok(value, FSharpList<TMessage>.Empty);
        public static Result<TSuccess, TMessage> FailWith(TMessage message) => new Bad(FSharpList<TMessage>.Cons(message, FSharpList<TMessage>.Empty));

        public override string ToString() => this is Ok ok ? "Ok: " + ok.Item1 : "Error: " + string.Join(", ", ((Bad)this).Item);
    }

    public static class Trial
    {
        public sealed class TrialBuilder
        {
            /// <summary>Runs f on a success and keeps the earlier warnings; a failure passes through.</summary>
            public Result<TOut, TMsg> Bind<TIn, TMsg, TOut>(Result<TIn, TMsg> result, FSharpFunc<TIn, Result<TOut, TMsg>> f)
            {
                if (result is Result<TIn, TMsg>.Ok ok)
                {
                    var next = f.Invoke(ok.Item1);
                    if (ok.Item2.IsEmpty) return next;
                    return next is Result<TOut, TMsg>.Ok o
                        ? Result<TOut, TMsg>.NewOk(o.Item1, ListModule.Append(ok.Item2, o.Item2))
                        : Result<TOut, TMsg>.NewBad(ListModule.Append(((Result<TOut, TMsg>.Bad)next).Item, ok.Item2));
                }
                return Result<TOut, TMsg>.NewBad(((Result<TIn, TMsg>.Bad)result).Item);
            }
        }

        public static TrialBuilder trial { get; } = new TrialBuilder();

        /// <summary>Maps the value of a success.</summary>
        public static Result<TOut, TMsg> lift<TIn, TOut, TMsg>(FSharpFunc<TIn, TOut> f, Result<TIn, TMsg> result) =>
            trial.Bind(result, FSharpFunc<TIn, Result<TOut, TMsg>>.FromConverter(v => Result<TOut, TMsg>.Succeed(f.Invoke(v))));
    }

    /// <summary>An asynchronous Result.</summary>
    public sealed class AsyncResult<TSuccess, TMessage>
    {
        public AsyncResult(FSharpAsync<Result<TSuccess, TMessage>> item) { Item = item; }
        public FSharpAsync<Result<TSuccess, TMessage>> Item { get; }
    }

    public static class AsyncTrial
    {
        public sealed class AsyncTrialBuilder
        {
            public AsyncResult<T, M> Return<T, M>(T value) =>
                new AsyncResult<T, M>(ExtraTopLevelOperators.DefaultAsyncBuilder.Return(Result<T, M>.Succeed(value)));

            public AsyncResult<T, M> Delay<T, M>(FSharpFunc<Unit, AsyncResult<T, M>> f) =>
                new AsyncResult<T, M>(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
                    FSharpFunc<Unit, FSharpAsync<Result<T, M>>>.FromConverter(u => f.Invoke(u).Item)));

            public AsyncResult<TOut, M> Bind<TIn, TOut, M>(Result<TIn, M> result, FSharpFunc<TIn, AsyncResult<TOut, M>> f)
            {
                // Runs f at once, when Bind is called, and drops the warnings of the success;
                // Chessie's asyncTrial runs it when the async runs and merges those warnings into
                // the result.
                if (result is Result<TIn, M>.Ok ok) return f.Invoke(ok.Item1);
                return new AsyncResult<TOut, M>(ExtraTopLevelOperators.DefaultAsyncBuilder.Return(
                    Result<TOut, M>.NewBad(((Result<TIn, M>.Bad)result).Item)));
            }

            public AsyncResult<TOut, M> Bind<TIn, TOut, M>(FSharpAsync<TIn> value, FSharpFunc<TIn, AsyncResult<TOut, M>> f) =>
                new AsyncResult<TOut, M>(ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(value,
                    FSharpFunc<TIn, FSharpAsync<Result<TOut, M>>>.FromConverter(v => f.Invoke(v).Item)));
        }

        public static AsyncTrialBuilder asyncTrial { get; } = new AsyncTrialBuilder();
    }
}

namespace Chessie.ErrorHandling.CSharp
{
    public static class ResultExtensions
    {
        public static Result<TOut, TMsg> Bind<TIn, TOut, TMsg>(this Result<TIn, TMsg> result, Func<TIn, Result<TOut, TMsg>> f) =>
            Trial.trial.Bind(result, FSharpFunc<TIn, Result<TOut, TMsg>>.FromConverter(new Converter<TIn, Result<TOut, TMsg>>(f)));
    }
}
