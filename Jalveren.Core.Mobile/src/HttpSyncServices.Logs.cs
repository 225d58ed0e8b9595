using System.Threading.Tasks;

namespace Jalveren.Core.Mobile
{
    /// <summary>
    /// The logs push, apart because MobileLogWrapper needs MobileLog; with it the class is the
    /// ISyncServices the [assembly: Dependency] in HttpSyncServices.cs registers.
    /// </summary>
    public sealed partial class HttpSyncServices : ISyncServices
    {
        /// <summary>
        /// sessionId is the endpoint; answers the server's receipt.
        /// </summary>
        public Task<string> PushLogs(MobileLogWrapper logs, string sessionId)
        {
            return PostJson<string>(sessionId, "logs", logs);
        }
    }
}
