/*
 * Immutable records that carry locations, routes, respondents, tasks, picker choices, the
 * logged-in scout and progress steps to the pages, plus two helpers that fill location and route
 * views from F# lists. Each record keeps its values in internal fields that only its constructor
 * sets, and exposes them through read-only properties. The CompilationMapping attributes mark the
 * classes as F# records and number their fields, so FSharp.Core's reflection can read and build
 * them. getParentLocationName turns an optional parent id into a display name, and
 * getDefaultRespondent tells whether a route belongs to a scout.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Jalveren.Core.Mobile
{
    /// <summary>
    /// A location as the route and respondent pages list it.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class LocationInfo
    {
        /// <summary>
        /// The fields are internal rather than readonly, so code in this assembly could change them
        /// after construction; the properties below only read them.
        /// </summary>
        internal Guid id;
        internal string name;
        /// <summary>
        /// Holds a display name, not an id; the pages show it as it stands.
        /// </summary>
        internal string parentLocationName;
        internal string locationStructureName;

        /// <summary>
        /// The Field numbers 0 to 3 follow the constructor's parameter order, which is the order
        /// FSharp.Core's reflection reads and builds the record in; keep them in step when adding a
        /// field.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Guid Id => id;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Name => name;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string ParentLocationName => parentLocationName;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string LocationStructureName => locationStructureName;

        public LocationInfo(Guid id, string name, string parentLocationName, string locationStructureName)
        {
            this.id = id;
            this.name = name;
            this.parentLocationName = parentLocationName;
            this.locationStructureName = locationStructureName;
        }
    }

    /// <summary>
    /// A route of the client, and whether the scout on the device works it.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class RouteInfo
    {
        /// <summary>
        /// Holds the same data as RouteLookupItem, but with the id as a Guid rather than as text.
        /// </summary>
        internal Guid id;
        internal string name;
        internal bool isAssignedToScout;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Guid Id => id;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Name => name;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public bool IsAssignedToScout => isAssignedToScout;

        public RouteInfo(Guid id, string name, bool isAssignedToScout)
        {
            this.id = id;
            this.name = name;
            this.isAssignedToScout = isAssignedToScout;
        }
    }

    /// <summary>
    /// A respondent as the pages list it: id, name and mobile.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class RespondentInfo
    {
        internal Guid id;
        internal string name;
        internal string mobile;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Guid Id => id;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Name => name;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string Mobile => mobile;

        public RespondentInfo(Guid id, string name, string mobile)
        {
            this.id = id;
            this.name = name;
            this.mobile = mobile;
        }
    }

    /// <summary>
    /// A scout task with the names of what it refers to, as the task pages show it. Dates that do
    /// not apply are DateTime.MinValue, ids Guid.Empty.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ScoutTaskInfoFlattened
    {
        /// <summary>
        /// Each referenced entity appears twice, as its id and as its display name, so a page can
        /// show the name and still link back by the id.
        /// </summary>
        internal Guid id;
        internal string supervisorName;
        internal Guid surveyId;
        internal string surveyName;
        internal Guid routeId;
        internal string routeName;
        internal Guid locationId;
        internal string locationName;
        internal Guid respondentId;
        internal string respondentName;
        internal string status;
        internal string supervisorInstructions;
        internal DateTime dateAssigned;
        internal DateTime dateRequired;
        internal DateTime dateCompleted;
        internal string scoutMessage;
        internal Guid surveyResultId;
        internal DateTime dateCancelled;

        /// <summary>
        /// The Field numbers 0 to 17 match the constructor's parameter order; a field added in the
        /// middle shifts every later number.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Guid Id => id;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string SupervisorName => supervisorName;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public Guid SurveyId => surveyId;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string SurveyName => surveyName;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public Guid RouteId => routeId;

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public string RouteName => routeName;

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public Guid LocationId => locationId;

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public string LocationName => locationName;

        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public Guid RespondentId => respondentId;

        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public string RespondentName => respondentName;

        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public string Status => status;

        [CompilationMapping(SourceConstructFlags.Field, 11)]
        public string SupervisorInstructions => supervisorInstructions;

        [CompilationMapping(SourceConstructFlags.Field, 12)]
        public DateTime DateAssigned => dateAssigned;

        [CompilationMapping(SourceConstructFlags.Field, 13)]
        public DateTime DateRequired => dateRequired;

        [CompilationMapping(SourceConstructFlags.Field, 14)]
        public DateTime DateCompleted => dateCompleted;

        [CompilationMapping(SourceConstructFlags.Field, 15)]
        public string ScoutMessage => scoutMessage;

        [CompilationMapping(SourceConstructFlags.Field, 16)]
        public Guid SurveyResultId => surveyResultId;

        [CompilationMapping(SourceConstructFlags.Field, 17)]
        public DateTime DateCancelled => dateCancelled;

        /// <summary>
        /// The 18 values are positional and many share a type (Guid, string, DateTime), so two
        /// swapped arguments of the same type still compile but land in the wrong field.
        /// </summary>
        public ScoutTaskInfoFlattened(Guid id, string supervisorName, Guid surveyId, string surveyName, Guid routeId, string routeName,
            Guid locationId, string locationName, Guid respondentId, string respondentName, string status, string supervisorInstructions,
            DateTime dateAssigned, DateTime dateRequired, DateTime dateCompleted, string scoutMessage, Guid surveyResultId, DateTime dateCancelled)
        {
            this.id = id;
            this.supervisorName = supervisorName;
            this.surveyId = surveyId;
            this.surveyName = surveyName;
            this.routeId = routeId;
            this.routeName = routeName;
            this.locationId = locationId;
            this.locationName = locationName;
            this.respondentId = respondentId;
            this.respondentName = respondentName;
            this.status = status;
            this.supervisorInstructions = supervisorInstructions;
            this.dateAssigned = dateAssigned;
            this.dateRequired = dateRequired;
            this.dateCompleted = dateCompleted;
            this.scoutMessage = scoutMessage;
            this.surveyResultId = surveyResultId;
            this.dateCancelled = dateCancelled;
        }

        /// <summary>
        /// What GetTask gives for an id no stored task has: empty ids, names and dates.
        /// </summary>
        public static ScoutTaskInfoFlattened Empty => new ScoutTaskInfoFlattened(Guid.Empty, "", Guid.Empty, "", Guid.Empty, "",
            Guid.Empty, "", Guid.Empty, "", "", "", DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, "", Guid.Empty, DateTime.MinValue);
    }

    /// <summary>
    /// A choice in the pages' pickers and lists: the id as text, the name shown.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class LookupItem
    {
        /// <summary>
        /// Both values are text, so ids of any kind fit the same picker type; a caller that needs
        /// the Guid back has to parse Id.
        /// </summary>
        internal string id;
        internal string name;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Id => id;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Name => name;

        public LookupItem(string id, string name)
        {
            this.id = id;
            this.name = name;
        }
    }

    /// <summary>
    /// A route to choose, and whether the scout on the device works it.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class RouteLookupItem
    {
        /// <summary>
        /// Holds the same shape as RouteInfo with the id as text, so route pickers can bind it like
        /// any other choice and still mark the scout's own routes.
        /// </summary>
        internal string id;
        internal string name;
        internal bool isAssignedToScout;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Id => id;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Name => name;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public bool IsAssignedToScout => isAssignedToScout;

        public RouteLookupItem(string id, string name, bool isAssignedToScout)
        {
            this.id = id;
            this.name = name;
            this.isAssignedToScout = isAssignedToScout;
        }
    }

    /// <summary>
    /// The scout logged in on the device: full name and user id as text.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ScoutInfo
    {
        /// <summary>
        /// Unlike the other records here, the name comes first and the id second, in the fields,
        /// the Field numbers and the constructor; a call written as (id, name) compiles and swaps
        /// them.
        /// </summary>
        internal string name;
        internal string id;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Name => name;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Id => id;

        public ScoutInfo(string name, string id)
        {
            this.name = name;
            this.id = id;
        }
    }

    /// <summary>
    /// A step of a long job as the "progress" message carries it: what, how many done, of how many.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ProgressInfo
    {
        /// <summary>
        /// Neither count is checked: the constructor accepts noCompleted above totalNo and a
        /// totalNo of 0. A page that turns them into a fraction (3 of 10 gives 0.3) has to handle a
        /// zero total.
        /// </summary>
        internal string message;
        internal int noCompleted;
        internal int totalNo;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Message => message;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int NoCompleted => noCompleted;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int TotalNo => totalNo;

        public ProgressInfo(string message, int noCompleted, int totalNo)
        {
            this.message = message;
            this.noCompleted = noCompleted;
            this.totalNo = totalNo;
        }
    }

    public static partial class SettingsServiceM
    {
        /// <summary>
        /// The name of the parent among the loaded parent locations; "--" for a location without
        /// a parent or whose parent is not stored.
        /// </summary>
        internal static string getParentLocationName(FSharpList<LocationItem> parentLocations, FSharpOption<LocationId.T> parentLocation)
        {
            // F# represents None of an option as null, so this null test is the check for a
            // location with no parent.
            if (parentLocation == null)
            {
                return "--";
            }
            // TryFind walks the list in order and returns the first location whose Id equals the
            // parent's id, or None (null) when none matches. FuncConvert wraps the C# lambda as
            // the F# function TryFind expects.
            var parent = ListModule.TryFind(FuncConvert.FromFunc<LocationItem, bool>(x => x.Id.Equals(parentLocation.Value)), parentLocations);
            // With parents [A with id 1, B with id 2], a parent id of 2 gives "B"; a parent id of
            // 3 matches nothing and gives "--".
            return parent == null ? "--" : parent.Value.Name;
        }

        /// <summary>
        /// Whether the route is one of the scout's routes (RouteInfo.IsAssignedToScout).
        /// </summary>
        internal static bool getDefaultRespondent(User scout, RouteId.T routeId)
        {
            // Only the Scout case of User carries a route list, so any other kind of user gives
            // false. Contains compares with F# equality, so with routes [r1; r2] a call for r2
            // gives true and a call for r3 gives false.
            return scout is User.Scout s && ListModule.Contains(routeId, s.Item.Routes);
        }
    }
}
