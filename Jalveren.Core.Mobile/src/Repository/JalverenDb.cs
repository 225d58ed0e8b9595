using System;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;
using SQLite;
using Xamarin.Forms;

namespace Jalveren.Core.Mobile.Repository
{
    /// <summary>
    /// The device's local database: a table per row class, each row holding its entity as JSON
    /// (Serialized) beside the columns it is looked up by. Each call opens the connection the
    /// platform's ISQLite gives (a new connection to the app's database file), makes sure the
    /// tables are there (the first call on a database file makes them), and closes it when done.
    /// An entity is saved over the row with its EntityId, or as a new row.
    /// </summary>
    public static class JalverenDb
    {
        static readonly Type[] tables =
        {
            typeof(CustomerDb), typeof(ClientDb), typeof(LocationDb), typeof(UserDb), typeof(RouteDb), typeof(SurveyCategoryDb),
            typeof(SurveyDefinitionDb), typeof(SurveyResultDb), typeof(ScoutTaskDb), typeof(MobileSettingsDb), typeof(MobileToServerPushDb), typeof(MobileLogDb),
        };

        // The database file the tables were last made in; another file (a new install, a fresh
        // device in the tests) gets them on its first connection.
        static volatile string tablesMadeIn;

        static SQLiteConnection open()
        {
            var db = DependencyService.Get<ISQLite>().GetConnection();
            if (db.DatabasePath != tablesMadeIn)
            {
                db.CreateTables(CreateFlags.None, tables);
                tablesMadeIn = db.DatabasePath;
            }
            return db;
        }

        /// <summary>
        /// Empties the database: every table dropped and made again.
        /// </summary>
        public static void testingOnlyDropAndRecreateDatabases()
        {
            using (var db = open())
            {
                foreach (var table in tables)
                {
                    db.DropTable(db.GetMapping(table));
                }
                db.CreateTables(CreateFlags.None, tables);
            }
        }

        /// <summary>
        /// The columns every row class has, read from any table.
        /// </summary>
        sealed class StoredRow
        {
            public int ID { get; set; }
            public string EntityId { get; set; }
            public string Serialized { get; set; }
        }

        /// <summary>
        /// The entities in R's table that the where clause (with ? for each argument) picks.
        /// </summary>
        static FSharpList<LocalEntity<T>> read<R, T>(LocalEntityType type, string where, params object[] args)
        {
            using (var db = open())
            {
                var rows = db.Query<StoredRow>("select ID, EntityId, Serialized from " + db.GetMapping(typeof(R)).TableName + where, args);
                return ListModule.OfSeq(rows.Select(r => new LocalEntity<T>(r.ID, r.EntityId, JsonConvert.DeserializeObject<T>(r.Serialized), type)));
            }
        }

        static FSharpOption<LocalEntity<T>> byEntityId<R, T>(LocalEntityType type, string entityId) =>
            ListModule.TryHead(read<R, T>(type, " where EntityId = ?", entityId));

        static FSharpOption<T> unwrapped<T>(FSharpOption<LocalEntity<T>> found) =>
            found == null ? null : FSharpOption<T>.Some(found.Value.Entity);

        /// <summary>
        /// Saves the entity as the row R the function builds from its JSON; returns the row's ID.
        /// </summary>
        static int save<R, T>(LocalEntity<T> e, Func<string, R> row)
        {
            using (var db = open())
            {
                var map = db.GetMapping(typeof(R));
                var r = row(JsonConvert.SerializeObject(e.Entity));
                var id = db.ExecuteScalar<int>("select ID from " + map.TableName + " where EntityId = ?", e.EntityId);
                if (id == 0)
                {
                    db.Insert(r);
                    return (int)map.PK.GetValue(r);
                }
                map.PK.SetValue(r, id);
                db.Update(r);
                return id;
            }
        }

        static void remove<R>(string entityId)
        {
            using (var db = open())
            {
                db.Execute("delete from " + db.GetMapping(typeof(R)).TableName + " where EntityId = ?", entityId);
            }
        }

        static string text(Guid id) => id.ToString();

        public static class ClientRepository
        {
            public static FSharpList<LocalEntity<Client>> getAllClients() => read<ClientDb, Client>(LocalEntityType.ClientLocal, "");

            public static int save(LocalEntity<Client> e) =>
                JalverenDb.save(e, json => new ClientDb(0, e.EntityId, text(e.Entity.CustomerId.Item), e.Entity.Name, json));
        }

        public static class LocationRepository
        {
            public static FSharpOption<LocalEntity<LocationItem>> getLocationByEntityId(string entityId) =>
                byEntityId<LocationDb, LocationItem>(LocalEntityType.LocationLocal, entityId);

            public static int saveLocation(LocalEntity<LocationItem> e) =>
                save(e, json => new LocationDb(0, e.EntityId, text(e.Entity.ClientId.Item), text(e.Entity.LocationStructure.LocationStructureId),
                    e.Entity.ParentLocation == null ? null : text(e.Entity.ParentLocation.Value.Item), e.Entity.Name, json));
        }

        /// <summary>
        /// Users are filed by their type's tag; respondents also by client and location.
        /// </summary>
        public static class UserRepository
        {
            public static FSharpOption<LocalEntity<User>> getByEntityId(string entityId) => byEntityId<UserDb, User>(LocalEntityType.UserLocal, entityId);

            public static FSharpList<LocalEntity<User>> getAll(UserType userType) =>
                read<UserDb, User>(LocalEntityType.UserLocal, " where UserType = ?", userType.Tag.ToString());

            public static FSharpList<LocalEntity<User>> getRespondentByLocation(string locationId) =>
                read<UserDb, User>(LocalEntityType.UserLocal, " where LocationId = ?", locationId);

            public static int saveUser(LocalEntity<User> e)
            {
                var user = e.Entity;
                var respondent = user as User.Respondent;
                return save(e, json => new UserDb(0, e.EntityId, respondent == null ? null : text(respondent.Item.ClientId.Item),
                    user.GetUserInfo.GetFullName, user.GetUserInfo.Username, user.GetUserInfo.GetMobile, null,
                    respondent == null ? null : text(respondent.Item.LocationId.Item), user.Tag.ToString(), json));
            }
        }

        public static class RouteRepository
        {
            public static FSharpOption<LocalEntity<Route>> getByEntityId(string entityId) => byEntityId<RouteDb, Route>(LocalEntityType.RouteLocal, entityId);

            public static FSharpList<LocalEntity<Route>> getByClientId(string clientId) =>
                read<RouteDb, Route>(LocalEntityType.RouteLocal, " where ClientId = ?", clientId);

            public static int save(LocalEntity<Route> e) =>
                JalverenDb.save(e, json => new RouteDb(0, e.EntityId, text(e.Entity.ClientId.Item), e.Entity.Name, json));
        }

        public static class SurveyCategoryRepository
        {
            public static FSharpOption<LocalEntity<SurveyCategory>> getByEntityId(string entityId) =>
                byEntityId<SurveyCategoryDb, SurveyCategory>(LocalEntityType.SurveyCategoryLocal, entityId);

            public static int saveSurveyCategory(LocalEntity<SurveyCategory> e) =>
                save(e, json => new SurveyCategoryDb(0, e.EntityId, text(e.Entity.CustomerId.Item), null, e.Entity.Name, json));
        }

        public static class SurveyDefinitionRepository
        {
            public static FSharpOption<LocalEntity<SurveyDefinition>> getByEntityId(string entityId) =>
                byEntityId<SurveyDefinitionDb, SurveyDefinition>(LocalEntityType.SurveyDefinitionLocal, entityId);

            public static FSharpOption<SurveyDefinition> getByEntityIdUnwrapped(string entityId) => unwrapped(getByEntityId(entityId));

            public static FSharpList<LocalEntity<SurveyDefinition>> getAll() => read<SurveyDefinitionDb, SurveyDefinition>(LocalEntityType.SurveyDefinitionLocal, "");

            public static int save(LocalEntity<SurveyDefinition> e) =>
                JalverenDb.save(e, json => new SurveyDefinitionDb(0, e.EntityId, text(e.Entity.CustomerId.Item), e.Entity.Name, text(e.Entity.CategoryId.Item), json));
        }

        /// <summary>
        /// Results are filed by their stage's case name.
        /// </summary>
        public static class SurveyResultRepository
        {
            public static FSharpOption<LocalEntity<SurveyResult>> getByEntityId(string entityId) =>
                byEntityId<SurveyResultDb, SurveyResult>(LocalEntityType.SurveyResultLocal, entityId);

            public static FSharpOption<SurveyResult> getByEntityIdUnwrapped(string entityId) => unwrapped(getByEntityId(entityId));

            public static FSharpList<LocalEntity<SurveyResult>> getByStatus(SurveyResultStatus status) =>
                read<SurveyResultDb, SurveyResult>(LocalEntityType.SurveyResultLocal, " where Status = ?", status.ToString());

            public static void remove(string entityId) => remove<SurveyResultDb>(entityId);

            public static int save(LocalEntity<SurveyResult> e) =>
                JalverenDb.save(e, json => new SurveyResultDb(0, e.EntityId, text(e.Entity.surveyId.Item), e.Entity.surveyStage.ToString(), json));
        }

        public static class ScoutTaskRepository
        {
            public static FSharpOption<LocalEntity<ScoutTask>> getByEntityId(string entityId) => byEntityId<ScoutTaskDb, ScoutTask>(LocalEntityType.ScoutTask, entityId);

            public static FSharpList<LocalEntity<ScoutTask>> getAll() => read<ScoutTaskDb, ScoutTask>(LocalEntityType.ScoutTask, "");

            public static int save(LocalEntity<ScoutTask> e) =>
                JalverenDb.save(e, json => new ScoutTaskDb(0, e.EntityId, text(e.Entity.SurveyId.Item), text(e.Entity.RouteId.Item), e.Entity.Status.ToString(), json));
        }

        /// <summary>
        /// The one settings row (MobileSettingsMapping files it under one EntityId).
        /// </summary>
        public static class MobileSettingsRepository
        {
            public static FSharpOption<LocalEntity<MobileSettings>> get() => ListModule.TryHead(read<MobileSettingsDb, MobileSettings>(LocalEntityType.MobileSettings, ""));

            public static int save(LocalEntity<MobileSettings> e) => JalverenDb.save(e, json => new MobileSettingsDb(0, e.EntityId, json));
        }

        /// <summary>
        /// The one push queue row (MobileToServerPushMapping files it under one EntityId); an empty
        /// queue, not saved yet, when none is stored.
        /// </summary>
        public static class MobileToServerPushRepository
        {
            public static LocalEntity<MobileToServerPush> get() =>
                ListModule.TryHead(read<MobileToServerPushDb, MobileToServerPush>(LocalEntityType.MobileToServerSync, ""))?.Value
                ?? MobileToServerPushMapping.createLocalEntity(new MobileToServerPush(FSharpList<MobilePushInfoItem>.Empty));

            public static int save(LocalEntity<MobileToServerPush> e) => JalverenDb.save(e, json => new MobileToServerPushDb(0, e.EntityId, json));
        }

        public static class MobileLogRepository
        {
            /// <summary>
            /// The entries logged within the last given part of a day (device time).
            /// </summary>
            public static FSharpList<LocalEntity<MobileLog>> get(double days) =>
                read<MobileLogDb, MobileLog>(LocalEntityType.MobileLog, " where TimeStamp >= ?", DateTime.Now.AddDays(-days));

            public static int save(LocalEntity<MobileLog> e) =>
                JalverenDb.save(e, json => new MobileLogDb(0, e.EntityId, e.Entity.MobileTimeStamp, e.Entity.LogType.ToString(), json));
        }
    }
}
