namespace Jalveren.Core.Mobile
{
  using System.Threading.Tasks;

  [Microsoft.FSharp.Core.CompilationMapping(
      Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
  public interface ISyncServices
  {
    /// <summary>
    /// Returns raw bytes; this contract fixes no format, so the caller must decode them.
    /// </summary>
    Task<byte[]> DownloadSyncables(string syncType, string storeType, int consultantId);

    Task<ScoutLoginResponse> Login(string username, string password, string password2);

    Task<ScoutLoginResponse> ChangePassword(ChangePWInfo changePWInfo);

    Task<MobilePushResponse> Push(MobilePush mobilePush, string sessionId);

    /// <summary>
    /// base64Content carries the file's bytes as Base64 text, not a path.
    /// </summary>
    Task<string> PushAttachment(string fileName, string base64Content);

    Task<string> PushLogs(MobileLogWrapper logs, string sessionId);
  }

}
