/*
 * Changes a scout's PIN in three steps: check both PINs locally, ask the server to change it, then
 * save the new PIN in the stored mobile settings. The steps are chained through Chessie's
 * asyncTrial, so the first failure stops the chain and becomes its result. attemptUpdatePassword
 * is the entry point the page calls: it runs changePin as a Task and converts the outcome to an
 * OperationResult.
 */
namespace Jalveren.Core.Mobile.ViewModels
{
    using System;
    using System.Threading.Tasks;
    using Chessie.ErrorHandling;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using Xamarin.Forms;
    using static Chessie.ErrorHandling.AsyncTrial;

    public static class ChangePasswordViewModel
    {
        /// <summary>
        /// Wraps a C# delegate as an F# function so that lambdas can be passed to asyncTrial's
        /// Delay and Bind.
        /// </summary>
        private static FSharpFunc<T, U> Fn<T, U>(Func<T, U> f) => FSharpFunc<T, U>.FromConverter(new Converter<T, U>(f));

        /// <summary>
        /// The old PIN is checked before the new one. If both are invalid, only "Existing Pin
        /// invalid" is reported, and the server is never called.
        /// </summary>
        internal static FSharpAsync<Result<JalverenMobileSettingsFlat, DomainMessage>> changePin(string mobile, string oldPin, string newPin, ISyncServices util, string endPoint, Unit _unitVar0) =>        asyncTrial.Delay(Fn((Unit _unitVar) => 
        asyncTrial.Bind(validatePin(oldPin, "Existing Pin invalid"), Fn((string _arg1) => 
        asyncTrial.Bind(validatePin(newPin, "New Pin invalid"), Fn((string _arg2) => { var changepassinfo = new ChangePWInfo(mobile, oldPin, newPin, endPoint);
        // The new PIN is saved locally only when the server reports Success. Otherwise the result
        // is "failed to update on server" and the stored settings are not touched.
        return asyncTrial.Bind(FSharpAsync.AwaitTask(util.ChangePassword(changepassinfo)), Fn((ScoutLoginResponse _arg3) =>        asyncTrial.Bind(_arg3.Success ? Result<Guid, DomainMessage>.Succeed(_arg3.ScoutId) : Result<Guid, DomainMessage>.FailWith(DomainMessage.NewMobileChangePin("failed to update on server")), Fn((Guid _arg4) =>        asyncTrial.Return<JalverenMobileSettingsFlat, DomainMessage>(MobileSettingsServiceM.updateLoginInfo(mobile, newPin)))))); })))))).Item;

        /// <summary>
        /// The page's model: the stored settings (mobile, server), null before the first login.
        /// </summary>
        public static JalverenMobileSettingsFlat getViewModel() => MobileSettingsServiceM.getSettings().Result;

        /// <summary>
        /// changePin against the server the scout logged in to (the settings' ServerUrl); a failure
        /// carries each message as text.
        /// </summary>
        public static async Task<OperationResult<JalverenMobileSettingsFlat>> attemptUpdatePassword(string mobile, string oldPin, string newPin)
        {
            // Passing null as the Unit argument is how F# represents unit. The two nulls given to
            // StartAsTask leave its options and cancellation token at their defaults.
            return JalverenServicesUtil.getROPOperationResult(
                await FSharpAsync.StartAsTask(changePin(mobile, oldPin, newPin, DependencyService.Get<ISyncServices>(), getViewModel().ServerUrl, null), null, null));
        }

        /// <summary>
        /// A PIN passes when it is not blank and has at least 4 characters, for example "1234".
        /// "123" and "    " both fail. Content and maximum length are not checked.
        /// </summary>
        internal static Result<string, DomainMessage> validatePin(string pin, string failMessage) => string.IsNullOrWhiteSpace(pin) || pin.Length<4
                                                                                                          ? Result<string, DomainMessage>.FailWith(DomainMessage.NewMobileChangePin(failMessage))
                                                                                                          : Result<string, DomainMessage>.Succeed(pin);
    }
}
