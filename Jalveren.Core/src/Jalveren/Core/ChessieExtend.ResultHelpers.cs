using Chessie.ErrorHandling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    public static partial class ChessieExtend
    {
        internal sealed partial class DelayedErrorsClosure<d, e>
        {
            /// <summary>
            /// Returns the failed result only when the async is started.
            /// </summary>
            public override FSharpAsync<Result<e, d>> Invoke(Unit unitVar)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Return<Result<e, d>>(Result<e, d>.NewBad(this.errs));
            }
        }

        internal sealed partial class IdentityResultFunc<a, b>
        {
            public override Result<a, b> Invoke(Result<a, b> x)
            {
                return x;
            }
        }

        /// <summary>
        /// Ok with the option's value, or Bad with the one message when it is None.
        /// </summary>
        internal static Result<T, TMsg> okOrFail<TMsg, T>(TMsg message, FSharpOption<T> option)
        {
            return option == null ? Result<T, TMsg>.FailWith(message) : Result<T, TMsg>.Succeed(option.Value);
        }

        /// <summary>
        /// A success whose earlier warnings come before the new ones.
        /// </summary>
        internal static Result<b, c> okWithPriorWarnings<b, c>(FSharpList<c> msgs, b x, FSharpList<c> msgs2)
        {
            return Result<b, c>.NewOk(x, Operators.op_Append<c>(msgs, msgs2));
        }

        /// <summary>
        /// Maps every message of a result, the warnings of a success and the errors of a failure
        /// alike, and keeps the value.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static Result<a, c> mapMessages<b, c, a>(FSharpFunc<b, c> f, Result<a, b> result)
        {
            if (result is Result<a, b>.Bad bad)
            {
                return Result<a, c>.NewBad(ListModule.Map<b, c>(f, bad.Item));
            }
            Result<a, b>.Ok ok = (Result<a, b>.Ok)result;
            return Result<a, c>.NewOk(ok.Item1, ListModule.Map<b, c>(f, ok.Item2));
        }
    }
}
