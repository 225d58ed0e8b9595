using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;
using System.Threading;
using System.Threading.Tasks;

namespace Jalveren.Core.Mobile
{
    public static partial class MobileSettingsServiceM
    {
        /// <summary>
        /// Runs the server login as an F# async and exposes it to C# as a Task. No cancellation
        /// token is passed, so the request cannot be cancelled from here.
        /// </summary>
        public static Task<OperationResult<JalverenMobileSettingsFlat>> LoginToServer(string mobile, string pin, string endpoint)
        {
            // The sync service is resolved from the Xamarin.Forms dependency container. The
            // platform project has to register an ISyncServices implementation.
            var util = Xamarin.Forms.DependencyService.Get<ISyncServices>();
            var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
            var op = builder.Delay(FSharpFunc<Unit, FSharpAsync<OperationResult<JalverenMobileSettingsFlat>>>.FromConverter(unitVar =>
                builder.Bind(FSharpAsync.AwaitTask(util.Login(mobile, pin, endpoint)), FSharpFunc<ScoutLoginResponse, FSharpAsync<OperationResult<JalverenMobileSettingsFlat>>>.FromConverter(_arg1 =>
                {
                    OperationResult<JalverenMobileSettingsFlat> result;
                    if (_arg1.Success)
                    {
                        // The scout travels as a JSON string inside the response and is
                        // deserialized into the F# User union. Any user that is not a Scout is a
                        // failure.
                        var user = JsonConvert.DeserializeObject<User>(_arg1.SerializedScout);
                        if (user.IsScout)
                        {
                            var scout = ((User.Scout)user).Item;
                            var scoutId = scout.Id.Item;
                            var token = _arg1.LoginToken;
                            // Scout id, URL and token are each saved before the login info. The
                            // settings returned come from updateLoginInfo, the last write, so they
                            // reflect all four updates.
                            updateScoutId(scoutId);
                            updateUrl(endpoint);
                            updateToken(token);
                            result = new OperationResult<JalverenMobileSettingsFlat>(
                                updateLoginInfo(mobile, pin),
                                new string[] { },
                                OperationStatus.OK);
                        }
                        else
                        {
                            result = new OperationResult<JalverenMobileSettingsFlat>(
                                null,
                                new string[] { "Login failed, unable to deserialize scout" },
                                OperationStatus.Fail);
                        }
                    }
                    else
                    {
                        // A server-side failure stores nothing, so the previous settings stay in
                        // place.
                        result = new OperationResult<JalverenMobileSettingsFlat>(
                            null,
                            new string[] { "Login failed" },
                            OperationStatus.Fail);
                    }
                    return builder.Return(result);
                }))));
            return FSharpAsync.StartAsTask(op, (FSharpOption<TaskCreationOptions>)null, (FSharpOption<CancellationToken>)null);
        }
    }
}
