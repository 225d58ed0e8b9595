/*
 * Wraps each domain value as a LocalEntity with ID 0 for JalverenDb's save, choosing the EntityId
 * text that save looks an existing row up by. Save decides between insert and update by that
 * EntityId alone, so a freshly wrapped entity that is already stored overwrites its row. Most
 * types key on their own id, so each entity has a row of its own. The settings and the push queue
 * key on their LocalEntityType name, a constant, so all saves of them land in the same row.
 */
using System;

namespace Jalveren.Core.Mobile.Repository
{
    // An entity as the local database keeps it: not saved yet (ID 0), under its own id. The
    // settings and the log keep one row per kind and per entry.
    public static class LocationMapping { public static LocalEntity<LocationItem> createLocalEntity(LocationItem x) => new LocalEntity<LocationItem>(0, x.Id.Item.ToString(), x, LocalEntityType.LocationLocal); }

    /// <summary>
    /// The id is read through GetId rather than a case field, so this one mapping serves whichever
    /// case of User is passed.
    /// </summary>
    public static class UserMapping { public static LocalEntity<User> createLocalEntity(User x) => new LocalEntity<User>(0, x.GetId.Item.ToString(), x, LocalEntityType.UserLocal); }

    public static class ClientMapping { public static LocalEntity<Client> createLocalEntity(Client x) => new LocalEntity<Client>(0, x.Id.Item.ToString(), x, LocalEntityType.ClientLocal); }

    public static class RouteMapping { public static LocalEntity<Route> createLocalEntity(Route x) => new LocalEntity<Route>(0, x.Id.Item.ToString(), x, LocalEntityType.RouteLocal); }

    public static class SurveyDefinitionMapping { public static LocalEntity<SurveyDefinition> createLocalEntity(SurveyDefinition x) => new LocalEntity<SurveyDefinition>(0, x.Id.Item.ToString(), x, LocalEntityType.SurveyDefinitionLocal); }

    public static class SurveyCategoryMapping { public static LocalEntity<SurveyCategory> createLocalEntity(SurveyCategory x) => new LocalEntity<SurveyCategory>(0, x.Id.Item.ToString(), x, LocalEntityType.SurveyCategoryLocal); }

    /// <summary>
    /// A result is filed under its surveyResultId, the id that SurveyResultRepository's
    /// getByEntityId and remove are given.
    /// </summary>
    public static class SurveyResultMapping { public static LocalEntity<SurveyResult> createLocalEntity(SurveyResult x) => new LocalEntity<SurveyResult>(0, x.surveyResultId.Item.ToString(), x, LocalEntityType.SurveyResultLocal); }

    public static class ScoutTaskMapping { public static LocalEntity<ScoutTask> createLocalEntity(ScoutTask x) => new LocalEntity<ScoutTask>(0, x.Id.Item.ToString(), x, LocalEntityType.ScoutTask); }

    /// <summary>
    /// With a constant EntityId, the first save inserts the row and every later save finds and
    /// updates that same row.
    /// </summary>
    public static class MobileSettingsMapping { public static LocalEntity<MobileSettings> createLocalEntity(MobileSettings x) => new LocalEntity<MobileSettings>(0, LocalEntityType.MobileSettings.ToString(), x, LocalEntityType.MobileSettings); }

    /// <summary>
    /// MobileToServerPushRepository.get builds one of these around an empty queue when none is
    /// stored, so the first save of it inserts the single queue row.
    /// </summary>
    public static class MobileToServerPushMapping { public static LocalEntity<MobileToServerPush> createLocalEntity(MobileToServerPush x) => new LocalEntity<MobileToServerPush>(0, LocalEntityType.MobileToServerSync.ToString(), x, LocalEntityType.MobileToServerSync); }

    /// <summary>
    /// Each log entry keys on its own Id, so entries with distinct ids get separate rows that
    /// MobileLogRepository.get can then filter by TimeStamp.
    /// </summary>
    public static class MobileLogMapping { public static LocalEntity<MobileLog> createLocalEntity(MobileLog x) => new LocalEntity<MobileLog>(0, x.Id.ToString(), x, LocalEntityType.MobileLog); }
}
