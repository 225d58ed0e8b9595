/*
 * Takes a downloaded sync archive as a byte array and unpacks it with SyncZip, one kind of record
 * at a time. Each record becomes a local entity through its mapping and is saved through the
 * matching JalverenDb repository. Every unpack step posts a start text and a finish text on the
 * "progressmessage" channel of MessagingCenter, and returns the finish text. unZipAndSaveDownload
 * runs all seven steps on the same bytes in a fixed order, and downloadSyncFile builds a deferred
 * F# async that fetches those bytes using the stored mobile settings.
 */
using System;

using Xamarin.Forms;
using Jalveren.Core.Mobile;

using Jalveren.Core.Mobile.Repository;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;

namespace Jalveren.Core.Mobile
{
    public static class SyncUtils
    {
        /// <summary>
        /// The count in the message is the length of the unzipped list, taken before any save runs,
        /// so it reports records unpacked rather than saves confirmed. An empty list still posts
        /// both messages and returns "0 locations downloaded and saved".
        /// </summary>
        static internal string unzipAndSaveLocations(byte[] bytes)
        {
            MessagingCenter.Send("Begin Unzip locations", "progressmessage");
            var _locations = SyncZip.unZipLocations(bytes);
            var len = SeqModule.Length(_locations);
            // ListModule.Map builds the whole entity list before the first save, so a mapping
            // failure stops the step before anything is written.
            var locationEntities = ListModule.Map(FuncConvert.FromFunc((LocationItem l) => LocationMapping.createLocalEntity(l)), _locations);

            // Saves run one at a time in list order; the index i and the id returned by
            // saveLocation are not used.
            SeqModule.IterateIndexed(FuncConvert.FromAction((int i, LocalEntity<LocationItem> loc) =>
            {
                int id = JalverenDb.LocationRepository.saveLocation(loc);
            }), locationEntities);

            string s = String.Format("{0} locations downloaded and saved", len);
            MessagingCenter.Send(s, "progressmessage");
            return s;
        }

        static internal string unzipAndSaveRespondents(byte[] bytes)
        {
            MessagingCenter.Send("Begin Unzip respondents", "progressmessage");

            // Respondents go through the same UserRepository.saveUser as the scout and supervisor
            // in unzipAndSaveClientScoutSupervisor.
            var el = SyncZip.unZipRespondents(bytes);
            var len = SeqModule.Length(el);
            var respondentEntities = ListModule.Map(FuncConvert.FromFunc((User r) => UserMapping.createLocalEntity(r)), el);
            SeqModule.IterateIndexed(FuncConvert.FromAction((int i, LocalEntity<User> user) =>
            {
                JalverenDb.UserRepository.saveUser(user);
            }), respondentEntities);

            string s = String.Format("{0} respondents downloaded and saved", len);
            MessagingCenter.Send(s, "progressmessage");
            return s;
        }

        static internal string unzipAndSaveRoutes(byte[] bytes)
        {
            MessagingCenter.Send("Begin Unzip routes", "progressmessage");
            var el = SyncZip.unZipRoute(bytes);
            var len = SeqModule.Length(el);
            // Same unpack, map and save-in-order pattern as locations, with the count taken before
            // the saves.
            var routes = ListModule.Map(FuncConvert.FromFunc((Route r) => RouteMapping.createLocalEntity(r)), el);
            SeqModule.IterateIndexed(FuncConvert.FromAction((int i, LocalEntity<Route> r) =>
            {
                JalverenDb.RouteRepository.save(r);
            }), routes);

            string s = String.Format("{0} routes downloaded and saved", len);
            MessagingCenter.Send(s, "progressmessage");
            return s;
        }

        static internal string unzipAndSaveSurveys(byte[] bytes)
        {
            MessagingCenter.Send("Begin Unzip surveys", "progressmessage");

            var el = SyncZip.unZipSurveys(bytes);
            var len = SeqModule.Length(el);
            var surveys = ListModule.Map(FuncConvert.FromFunc((SurveyDefinition s) => SurveyDefinitionMapping.createLocalEntity(s)), el);
            SeqModule.IterateIndexed(FuncConvert.FromAction((int i, LocalEntity<SurveyDefinition> s) =>
            {
                JalverenDb.SurveyDefinitionRepository.save(s);
            }), surveys);
            string message = String.Format("{0} surveys downloaded and saved", len);
            MessagingCenter.Send(message, "progressmessage");
            return message;
        }

        static internal string unzipAndSaveSurveyCats(byte[] bytes)
        {
            MessagingCenter.Send("Begin Unzip survey cat", "progressmessage");
            var el = SyncZip.unZipSurveyCategory(bytes);
            var len = SeqModule.Length(el);
            var surveyCats = ListModule.Map(FuncConvert.FromFunc((SurveyCategory s) => SurveyCategoryMapping.createLocalEntity(s)), el);
            SeqModule.IterateIndexed(FuncConvert.FromAction((int i, LocalEntity<SurveyCategory> s) =>
            {
                JalverenDb.SurveyCategoryRepository.saveSurveyCategory(s);
            }), surveyCats);
            string message = String.Format("{0} survey categories downloaded and saved", len);
            MessagingCenter.Send(message, "progressmessage");
            return message;
        }

        static internal string unzipAndSaveScoutTask(byte[] bytes)
        {
            MessagingCenter.Send("Begin Unzip scout tasks", "progressmessage");
            var el = SyncZip.unZipTasks(bytes);
            var len = SeqModule.Length(el);
            var scoutTasks = ListModule.Map(FuncConvert.FromFunc((ScoutTask s) => ScoutTaskMapping.createLocalEntity(s)), el);
            SeqModule.IterateIndexed(FuncConvert.FromAction((int i, LocalEntity<ScoutTask> s) =>
            {
                JalverenDb.ScoutTaskRepository.save(s);
            }), scoutTasks);
            string message = String.Format("{0} scout tasks downloaded and saved ", len);
            MessagingCenter.Send(message, "progressmessage");
            return message;
        }

        /// <summary>
        /// The client, the scout and the supervisor the download carries, each when present.
        /// </summary>
        static internal string unzipAndSaveClientScoutSupervisor(byte[] bytes)
        {
            MessagingCenter.Send("Begin Unzip client, scout and supervisor", "progressmessage");
            // OptionModule.ToList turns the option into an empty or one-element list, so an absent
            // client means no save and a count of 0.
            var clients = OptionModule.ToList(SyncZip.unZipClient(bytes));
            // Scout comes before supervisor, giving zero to two users; with a scout but no
            // supervisor the message reads "1 clients and 1 users downloaded and saved".
            var users = ListModule.Append(OptionModule.ToList(SyncZip.unZipScout(bytes)), OptionModule.ToList(SyncZip.unZipSupervisor(bytes)));
            foreach (var client in clients)
            {
                JalverenDb.ClientRepository.save(ClientMapping.createLocalEntity(client));
            }
            foreach (var user in users)
            {
                JalverenDb.UserRepository.saveUser(UserMapping.createLocalEntity(user));
            }
            string message = String.Format("{0} clients and {1} users downloaded and saved", clients.Length, users.Length);
            MessagingCenter.Send(message, "progressmessage");
            return message;
        }

        /// <summary>
        /// Saves every kind of entity the download holds; answers each step's summary.
        /// </summary>
        static internal string[] unZipAndSaveDownload(byte[] bytes)
        {
            // The array elements are evaluated in the order written, so clients and users are
            // saved before locations and the rest, and each step unpacks the full byte array
            // again. An exception in any step stops the later steps, but the saves already made
            // remain.
            return new[]
            {
                unzipAndSaveClientScoutSupervisor(bytes), unzipAndSaveLocations(bytes), unzipAndSaveRespondents(bytes), unzipAndSaveRoutes(bytes),
                unzipAndSaveSurveyCats(bytes), unzipAndSaveSurveys(bytes), unzipAndSaveScoutTask(bytes),
            };
        }

        static internal FSharpAsync<byte[]> downloadSyncFile()
        {
            // The service is resolved when downloadSyncFile is called, not when the returned async
            // runs.
            ISyncServices util = DependencyService.Get<ISyncServices>();

            // Delay postpones the stopwatch, the settings read and the download until the async is
            // started, and repeats them on each start.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc((Unit unitVar) =>
            {
                var sw = new System.Diagnostics.Stopwatch();
                sw.Start();
                // Result blocks the thread running the async until the settings are loaded, and
                // this wait is counted in the stopwatch time.
                var pars = MobileSettingsServiceM.getSettings().Result;
                MessagingCenter.Send("Begin download", "progressmessage");
                var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                // The server is asked with the scout id as a string, the server URL and the last
                // sync's server epoch timestamp.
                return builder.Bind(
                    FSharpAsync.AwaitTask(util.DownloadSyncables(pars.ScoutId.ToString(), pars.ServerUrl, pars.LastSyncInfo.LastSync_ServerEpochTimestamp)),
                    FuncConvert.FromFunc((byte[] _arg1) =>
                    {
                        // Integer division plus one rounds the size upward: 0 bytes gives 1 kb,
                        // 1023 gives 1, 1024 gives 2 and 2048 gives 3.
                        int kb = (SeqModule.Length(_arg1) / 1024) + 1;
                        string cat = String.Format("Completed download of {0} kbs in {1} ms ", kb, sw.ElapsedMilliseconds);
                        MessagingCenter.Send(cat, "progressmessage");
                        // The downloaded bytes are passed on unchanged as the async's result.
                        return builder.Return(_arg1);
                    }));
            }));
        }
    }
}
