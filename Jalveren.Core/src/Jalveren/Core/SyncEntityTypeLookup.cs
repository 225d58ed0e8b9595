/*
 * Numbers the kinds of sync entity as int values 1 through 10. No member is 0, so
 * default(SyncEntityTypeLookup) matches no named member.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public enum SyncEntityTypeLookup : int
    {
        ClientSync = 1,

        SupervisorSync = 2,

        ScoutSync = 3,

        LocationSync = 4,

        SurveyCategorySync = 5,

        SurveySync = 6,

        RespondentSync = 7,

        RouteSync = 8,

        TaskSync = 9,

        ScoutSyncInfo = 10,
    }
}
