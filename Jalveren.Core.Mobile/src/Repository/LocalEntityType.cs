/*
 * Lists the kinds of locally stored entities, numbered 1 to 12. Because the enum is int-backed and
 * has no zero member, an uninitialised value matches none of them.
 */
namespace Jalveren.Core.Mobile.Repository
{
  using System;

  [Serializable]
  [Microsoft.FSharp.Core.CompilationMapping(
      Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
  public enum LocalEntityType : int
  {
    CustomerLocal = 1,
    ClientLocal = 2,
    LocationLocal = 3,
    RouteLocal = 4,
    UserLocal = 5,
    SurveyCategoryLocal = 6,
    SurveyDefinitionLocal = 7,
    SurveyResultLocal = 8,
    MobileSettings = 9,
    MobileToServerSync = 10,
    ScoutTask = 11,
    MobileLog = 12,
  }
}
