/*
 * Declares the int-backed status and type enumerations used by the mobile code, together with
 * ISyncServices, the asynchronous contract for talking to a server. Every enum here is numbered
 * from 1, so a default-initialised value (0) matches no named member, and Enum.IsDefined returns
 * false for it. ISyncServices covers downloading syncables, logging in and changing passwords
 * (both answered with a ScoutLoginResponse), and pushing changes, attachments and logs. Push and
 * PushLogs also take a session id string.
 */
namespace Jalveren.Core.Mobile
{
  using System;
  using System.Threading.Tasks;
  using Jalveren.Core;

  [Serializable]
  [Microsoft.FSharp.Core.CompilationMapping(
      Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
  public enum ServerTokenStatusFlat : int
  {
    NoToken = 1,
    TokenOk = 2,
  }

  [Serializable]
  [Microsoft.FSharp.Core.CompilationMapping(
      Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
  public enum LocalLoginInfoStatusFlat : int
  {
    NotSetup = 1,
    Setup = 2,
  }

  [Serializable]
  [Microsoft.FSharp.Core.CompilationMapping(
      Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
  public enum ScreenCompletionStatus : int
  {
    /// <summary>
    /// Unknown is an explicit member (4), separate from the unnamed default value 0.
    /// </summary>
    Pending = 1,
    Skipped = 2,
    Completed = 3,
    Unknown = 4,
  }

  [Serializable]
  [Microsoft.FSharp.Core.CompilationMapping(
      Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
  public enum QuestionScreenResponseType : int
  {
    TextResponse = 1,
    SingleOptionResponse = 2,
    MultiOptionResponse = 3,
    RatingResponse = 4,
    DateResponse = 5,
    ImageResponse = 6,
  }

  [Serializable]
  [Microsoft.FSharp.Core.CompilationMapping(
      Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
  public enum ResultStatus : int
  {
    Started = 1,
    Complete = 2,
  }

  [Serializable]
  [Microsoft.FSharp.Core.CompilationMapping(
      Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
  public enum OperationStatus : int
  {
    OK = 1,
    Fail = 2,
  }

  [Serializable]
  [Microsoft.FSharp.Core.CompilationMapping(
      Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
  public enum ScreenQuestionDisplayType : int
  {
    /// <summary>
    /// There are ten display types but only six response types in QuestionScreenResponseType, and
    /// the numbers of the two enums do not line up: for example, 2 is RadioListDisplayType here but
    /// SingleOptionResponse there.
    /// </summary>
    TextboxDisplayType = 1,
    RadioListDisplayType = 2,
    CheckboxListDisplayType = 3,
    DropdownDisplayType = 4,
    RatingDisplayType = 5,
    DateDisplayType = 6,
    ImageDisplayType = 7,
    LongListSingleOptionDisplayType = 8,
    LongListMultiOptionDisplayType = 9,
    /// <summary>
    /// The pages size an option question shown as a map like a radio list; no survey display type
    /// maps to it yet.
    /// </summary>
    MapDisplayType = 10,
  }

  [Microsoft.FSharp.Core.CompilationMapping(
      Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
  public interface ISyncServices
  {
    /// <summary>
    /// Resolves to raw bytes rather than a typed object, so callers decode the payload themselves.
    /// </summary>
    Task<byte[]> DownloadSyncables(string syncType, string storeType, int consultantId);

    Task<ScoutLoginResponse> Login(string username, string password, string password2);

    Task<ScoutLoginResponse> ChangePassword(ChangePWInfo changePWInfo);

    Task<MobilePushResponse> Push(MobilePush mobilePush, string sessionId);

    /// <summary>
    /// Callers pass the server endpoint as the second argument; the implementation reads the named
    /// picture from the camera's image folder and sends it as Base64.
    /// </summary>
    Task<string> PushAttachment(string fileName, string base64Content);

    /// <summary>
    /// Like PushAttachment, this answers with a plain string rather than a typed response.
    /// </summary>
    Task<string> PushLogs(MobileLogWrapper logs, string sessionId);
  }
}
