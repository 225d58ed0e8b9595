// Stand-in for the Jalveren sync server's store (see Program.cs): the entities as JSON files in
// the data folder, the selection a scout downloads (what Jalveren.Core's stores call getSyncable…), logins
// by mobile and PIN (getByMobileLogin), and what phones push.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalveren.Core;
using Jalveren.Core.Mobile;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Jalveren.SyncServer
{
    /// <summary>
    /// One kind of entity, kept in {name}.json as a list of rows, each with the epoch second it
    /// last changed, so a download can send what changed since the phone's last sync.
    /// </summary>
    sealed class Table<T>
    {
        sealed class Row
        {
            public int Changed;
            public T Entity;
        }

        readonly string path;
        readonly Func<T, Guid> key;
        readonly List<Row> rows;

        internal Table(string dir, string name, Func<T, Guid> key)
        {
            path = Path.Combine(dir, name + ".json");
            this.key = key;
            rows = File.Exists(path) ? JsonConvert.DeserializeObject<List<Row>>(File.ReadAllText(path)) : new List<Row>();
        }

        internal IEnumerable<T> All => rows.Select(r => r.Entity);

        internal IEnumerable<T> ChangedSince(int since) => rows.Where(r => r.Changed >= since).Select(r => r.Entity);

        internal T Find(Guid id) => All.FirstOrDefault(e => key(e) == id);

        /// <summary>
        /// Adds the entity, or replaces the one with its id, stamped now; answers its id.
        /// </summary>
        internal Guid Put(T entity)
        {
            Guid id = key(entity);
            rows.RemoveAll(r => key(r.Entity) == id);
            rows.Add(new Row { Changed = EpochUtil.toEpoch(DateTime.Now), Entity = entity });
            File.WriteAllText(path, JsonConvert.SerializeObject(rows, Formatting.Indented));
            return id;
        }
    }

    /// <summary>
    /// The server's store in a data folder: clients, locations, users (supervisors, scouts,
    /// respondents), routes, categories, surveys, tasks and results as {kind}.json, the scouts'
    /// login tokens in tokens.json, pushed photos in attachments/ and pushed logs in logs/.
    /// </summary>
    public sealed class ServerStore
    {
        readonly object gate = new object();
        readonly string dir;
        internal readonly Table<Client> Clients;
        internal readonly Table<LocationItem> Locations;
        internal readonly Table<User> Users;
        internal readonly Table<Route> Routes;
        internal readonly Table<SurveyCategory> Categories;
        internal readonly Table<SurveyDefinition> Surveys;
        internal readonly Table<ScoutTask> Tasks;
        readonly Table<SurveyResult> results;
        readonly Dictionary<Guid, string> tokens;

        public ServerStore(string dataDir, string seedFile)
        {
            dir = dataDir;
            Directory.CreateDirectory(dir);
            bool seeded = File.Exists(Path.Combine(dir, "clients.json"));
            Clients = new Table<Client>(dir, "clients", c => c.Id.Item);
            Locations = new Table<LocationItem>(dir, "locations", l => l.Id.Item);
            Users = new Table<User>(dir, "users", u => u.GetId.Item);
            Routes = new Table<Route>(dir, "routes", r => r.Id.Item);
            Categories = new Table<SurveyCategory>(dir, "categories", c => c.Id.Item);
            Surveys = new Table<SurveyDefinition>(dir, "surveys", s => s.Id.Item);
            Tasks = new Table<ScoutTask>(dir, "tasks", t => t.Id.Item);
            results = new Table<SurveyResult>(dir, "results", r => r.surveyResultId.Item);
            string tokensFile = Path.Combine(dir, "tokens.json");
            tokens = File.Exists(tokensFile) ? JsonConvert.DeserializeObject<Dictionary<Guid, string>>(File.ReadAllText(tokensFile)) : new Dictionary<Guid, string>();
            if (!seeded)
            {
                Seed.Into(this, seedFile);
            }
        }

        static FSharpList<T> List<T>(IEnumerable<T> items) => ListModule.OfSeq(items);

        static FSharpOption<T> Option<T>(T value) where T : class => value == null ? null : FSharpOption<T>.Some(value);

        /// <summary>
        /// The scout whose login is this mobile (getByMobileLogin with the scout user type), null
        /// when none.
        /// </summary>
        ScoutUser ScoutByMobile(string mobile) =>
            Users.All.OfType<User.Scout>().Select(s => s.Item)
                .FirstOrDefault(s => s.UserInfo.Login is LoginMethod.MobilePassword m && m.Item1.Item == mobile);

        static string PinOf(ScoutUser scout) => ((LoginMethod.MobilePassword)scout.UserInfo.Login).Item2;

        /// <summary>
        /// A successful login: a new token for the scout, kept in tokens.json.
        /// </summary>
        ScoutLoginResponse LoggedIn(ScoutUser scout)
        {
            string token = Guid.NewGuid().ToString("N");
            tokens[scout.Id.Item] = token;
            File.WriteAllText(Path.Combine(dir, "tokens.json"), JsonConvert.SerializeObject(tokens));
            return new ScoutLoginResponse(true, JsonConvert.SerializeObject(User.NewScout(scout)), token, scout.Id.Item);
        }

        static ScoutLoginResponse Refused() => new ScoutLoginResponse(false, null, null, Guid.Empty);

        public ScoutLoginResponse Login(string mobile, string pin)
        {
            lock (gate)
            {
                ScoutUser scout = ScoutByMobile(mobile);
                return scout != null && PinOf(scout) == pin ? LoggedIn(scout) : Refused();
            }
        }

        public ScoutLoginResponse ChangePin(ChangePWInfo change)
        {
            lock (gate)
            {
                ScoutUser scout = ScoutByMobile(change.Mobile);
                if (scout == null || PinOf(scout) != change.OldPin)
                {
                    return Refused();
                }
                UserInfo info = scout.UserInfo;
                var login = LoginMethod.NewMobilePassword(((LoginMethod.MobilePassword)info.Login).Item1, change.NewPin);
                var changed = new ScoutUser(scout.Id, scout.Routes, scout.Surveys,
                    new UserInfo(info.FullName, info.Username, info.Email, info.HomePhone, info.Mobile, info.WorkPhone, info.WorkPhoneExt, info.Address, login));
                Users.Put(User.NewScout(changed));
                return LoggedIn(changed);
            }
        }

        /// <summary>
        /// The scout's sync zip, null for an unknown scout: its routes, their client, the client's
        /// locations and respondents, the supervisor of its routes, its surveys, the customer's
        /// categories and its tasks, each list holding what changed since that epoch second; the
        /// scout, client and supervisor always; the server's time as the sync stamp.
        /// </summary>
        public byte[] Download(Guid scoutId, int since)
        {
            lock (gate)
            {
                int now = EpochUtil.toEpoch(DateTime.Now);
                var scout = (Users.Find(scoutId) as User.Scout)?.Item;
                if (scout == null)
                {
                    return null;
                }
                var clientId = Routes.All.Where(r => scout.Routes.Contains(r.Id)).Select(r => r.ClientId).FirstOrDefault();
                Client client = clientId == null ? null : Clients.Find(clientId.Item);
                var supervisor = Users.All.OfType<User.Supervisor>()
                    .FirstOrDefault(s => s.Item.ClientId.Equals(clientId) && s.Item.Routes.Any(scout.Routes.Contains));
                return SyncZip.zipSyncDownload(
                    List(Locations.ChangedSince(since).Where(l => l.ClientId.Equals(clientId))),
                    List(Users.ChangedSince(since).Where(u => u is User.Respondent r && r.Item.ClientId.Equals(clientId))),
                    Option(User.NewScout(scout)),
                    Option(client),
                    List(Routes.ChangedSince(since).Where(r => scout.Routes.Contains(r.Id))),
                    List(Surveys.ChangedSince(since).Where(s => scout.Surveys.Contains(s.Id))),
                    List(Categories.ChangedSince(since).Where(c => client != null && c.CustomerId.Equals(client.CustomerId))),
                    Option<User>(supervisor),
                    new ScoutSyncInfo(now),
                    List(Tasks.ChangedSince(since).Where(t => t.Worker.Item == scoutId)));
            }
        }

        /// <summary>
        /// Records each pushed entity and acknowledges it; a location added to a route the store
        /// doesn't hold is not recorded, so not acknowledged.
        /// </summary>
        public MobilePushResponse Push(MobilePush push)
        {
            lock (gate)
            {
                var acks = push.PushItems.Select(Record).Where(ack => ack != null).ToArray();
                return new MobilePushResponse(push.ScoutId, acks);
            }
        }

        MobilePushResponseItem Record(MobilePushItem item)
        {
            switch (item)
            {
                case MobilePushItem.SurveyResultPushItem result:
                    return MobilePushResponseItem.NewSurveyResultPushedAck(results.Put(result.Item));
                case MobilePushItem.ScoutTaskPushItem task:
                    return MobilePushResponseItem.NewScoutTaskPushedAck(Tasks.Put(task.Item));
                case MobilePushItem.LocationPushItem location:
                    return MobilePushResponseItem.NewLocationPushAck(Locations.Put(location.Item));
                case MobilePushItem.RespondentPushItem respondent:
                    return MobilePushResponseItem.NewRespondentPushAck(Users.Put(respondent.Item));
                default:
                    var added = ((MobilePushItem.RouteAddLocationPushItem)item).Item;
                    Route route = Routes.Find(added.RouteId);
                    if (route == null)
                    {
                        return null;
                    }
                    var locationId = LocationId.create(added.LocationId);
                    var locations = route.Locations.Contains(locationId) ? route.Locations : List(route.Locations.Append(locationId));
                    Routes.Put(new Route(route.Id, route.Name, route.Code, route.ClientId, route.ParentLocation, locations));
                    return MobilePushResponseItem.NewRouteAddLocationPushAck(added);
            }
        }

        /// <summary>
        /// Stores a pushed photo under attachments/ by its file name; answers that name.
        /// </summary>
        public string SaveAttachment(string fileName, byte[] content)
        {
            string name = Path.GetFileName(fileName);
            Directory.CreateDirectory(Path.Combine(dir, "attachments"));
            File.WriteAllBytes(Path.Combine(dir, "attachments", name), content);
            return name;
        }

        /// <summary>
        /// Stores one logs push (a MobileLogWrapper's JSON) as a file under logs/; answers how many
        /// logs it held.
        /// </summary>
        public string SaveLogs(string logsJson)
        {
            int count = JObject.Parse(logsJson)["Logs"].Count();
            Directory.CreateDirectory(Path.Combine(dir, "logs"));
            File.WriteAllText(Path.Combine(dir, "logs", DateTime.Now.ToString("yyyyMMdd-HHmmss-") + Guid.NewGuid().ToString("N") + ".json"), logsJson);
            return count + " logs stored";
        }
    }
}
