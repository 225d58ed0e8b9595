/*
 * Exercises JalverenDb's repositories, MobileSettingsServiceM, the mobile log and the
 * SettingsServiceM lookups against a fresh device. The constructor resets the device and builds
 * the shared fixtures: a client with two location structures, a region, an outlet under it and a
 * respondent at the outlet. Each test saves what it needs and reads it back, checking that the
 * filters leave out near-misses.
 */
using System;
using System.Linq;
using Jalveren.Core;
using Jalveren.Core.Mobile;
using Jalveren.Core.Mobile.Repository;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;

namespace Jalveren.Tests
{
    // The local database (JalverenDb), the settings and the log, on a fresh device.
    public class LocalDatabaseTests
    {
        /// <summary>
        /// The order of the structures matters: Head ("Region") types the region and Tail.Head
        /// ("Outlet") types the outlet, which the lookup test then expects by name.
        /// </summary>
        readonly Client client = new Client(ClientId.T.NewClientId(Guid.NewGuid()), CustomerId.T.NewCustomerId(Guid.NewGuid()), "Acme",
            ListModule.OfArray(new[] { new LocationStructure(Guid.NewGuid(), "Region"), new LocationStructure(Guid.NewGuid(), "Outlet") }));
        readonly LocationItem region, outlet;
        readonly User respondent;

        public LocalDatabaseTests()
        {
            // xUnit builds a new instance for each test, so every test starts on a fresh device
            // before its fixtures are created.
            TestDevice.FreshDevice();
            region = new LocationItem(LocationId.create(Guid.NewGuid()), client.Id, "Gauteng", "", null, client.LocationStructures.Head, null, null);
            outlet = new LocationItem(LocationId.create(Guid.NewGuid()), client.Id, "Spaza 12", "", FSharpOption<LocationId.T>.Some(region.Id),
                client.LocationStructures.Tail.Head, FSharpOption<decimal>.Some(28.0473m), null);
            respondent = User.NewRespondent(new RespondentUser(UserId.create(Guid.NewGuid()), client.Id, outlet.Id, EntitiesTests.Info("Lerato", "0831112222")));
        }

        /// <summary>
        /// Every route built here holds only the outlet.
        /// </summary>
        Route NewRoute(string name, ClientId.T clientId) =>
            new Route(RouteId.T.NewRouteId(Guid.NewGuid()), name, "R", clientId, null, ListModule.OfArray(new[] { outlet.Id }));

        static SurveyResult NewResult(SurveyResultStatus stage) =>
            new SurveyResult(SurveyResultId.T.NewSurveyResultId(Guid.NewGuid()), SurveyId.T.NewSurveyId(Guid.NewGuid()), stage, null, null,
                SurveyResultRespondent.AnonymousRespondent, null, new DateTime(2026, 12, 2), null, null, null, FSharpList<QuestionResponseItem>.Empty, null,
                ClientId.T.NewClientId(Guid.NewGuid()));

        [Fact]
        public void Each_entity_kind_reads_back_through_its_repository()
        {
            JalverenDb.LocationRepository.saveLocation(LocationMapping.createLocalEntity(outlet));
            Assert.Equal(outlet, JalverenDb.LocationRepository.getLocationByEntityId(outlet.Id.Item.ToString()).Value.Entity);
            // The region was never saved, so looking it up gives null.
            Assert.Null(JalverenDb.LocationRepository.getLocationByEntityId(region.Id.Item.ToString()));

            var elsewhere = User.NewRespondent(new RespondentUser(UserId.create(Guid.NewGuid()), client.Id, region.Id, EntitiesTests.Info("Sipho", null)));
            JalverenDb.UserRepository.saveUser(UserMapping.createLocalEntity(respondent));
            JalverenDb.UserRepository.saveUser(UserMapping.createLocalEntity(elsewhere));
            // The other respondent sits at the region, so only the outlet's respondent comes back.
            Assert.Equal(respondent, Assert.Single(JalverenDb.UserRepository.getRespondentByLocation(outlet.Id.Item.ToString())).Entity);

            var route = NewRoute("North", client.Id);
            JalverenDb.RouteRepository.save(RouteMapping.createLocalEntity(route));
            JalverenDb.RouteRepository.save(RouteMapping.createLocalEntity(NewRoute("Other", ClientId.T.NewClientId(Guid.NewGuid()))));
            // The route of another client is saved but must be filtered out by client id.
            Assert.Equal(route, Assert.Single(JalverenDb.RouteRepository.getByClientId(client.Id.Item.ToString())).Entity);

            var inProgress = NewResult(SurveyResultStatus.SurveyResultInProgress);
            JalverenDb.SurveyResultRepository.save(SurveyResultMapping.createLocalEntity(inProgress));
            JalverenDb.SurveyResultRepository.save(SurveyResultMapping.createLocalEntity(NewResult(SurveyResultStatus.SurveyResultInitialized)));
            // Only the in-progress result matches; the initialized one is left out by status.
            Assert.Equal(inProgress, Assert.Single(JalverenDb.SurveyResultRepository.getByStatus(SurveyResultStatus.SurveyResultInProgress)).Entity);

            var survey = new SurveyDefinitionTests.Built().Survey;
            JalverenDb.SurveyDefinitionRepository.save(SurveyDefinitionMapping.createLocalEntity(survey));
            // This lookup gives the entity itself and not a wrapper with an Entity property.
            Assert.Equal(survey, JalverenDb.SurveyDefinitionRepository.getByEntityIdUnwrapped(survey.Id.Item.ToString()).Value);

            // A task saved again replaces its row.
            var task = ScoutTaskTests.NewTask();
            // save returns the row id. Saving the started task again returns the same id and still
            // leaves a single row.
            var id = JalverenDb.ScoutTaskRepository.save(ScoutTaskMapping.createLocalEntity(task));
            var started = ManageScoutTask.setTaskStarted(inProgress.surveyResultId, task);
            Assert.Equal(id, JalverenDb.ScoutTaskRepository.save(ScoutTaskMapping.createLocalEntity(started)));
            var stored = Assert.Single(JalverenDb.ScoutTaskRepository.getAll());
            Assert.Equal(started, stored.Entity);
            Assert.Equal(id, JalverenDb.ScoutTaskRepository.getByEntityId(task.Id.Item.ToString()).Value.ID);
        }

        [Fact]
        public void A_first_login_stores_scout_url_token_and_pin_and_the_sync_stamps()
        {
            // A fresh device is not initialized, and getSettings fails.
            Assert.False(MobileSettingsServiceM.isMobileInitialized());
            Assert.Equal(OperationStatus.Fail, MobileSettingsServiceM.getSettings().Status);

            // What LoginToServer stores from the server's answer, in its order.
            var scoutId = Guid.NewGuid();
            MobileSettingsServiceM.updateScoutId(scoutId);
            MobileSettingsServiceM.updateUrl("http://127.0.0.1:5080");
            MobileSettingsServiceM.updateToken("token-1");
            MobileSettingsServiceM.updateLoginInfo("0821234567", "4321");

            var settings = MobileSettingsServiceM.getSettings().Result;
            Assert.Equal((scoutId, "http://127.0.0.1:5080", "token-1", "0821234567", "4321"),
                (settings.ScoutId, settings.ServerUrl, settings.Token.Token, settings.Login.Mobile, settings.Login.Pin));
            Assert.True(MobileSettingsServiceM.isMobileInitialized());
            // Login data alone does not complete the initial sync.
            Assert.False(MobileSettingsServiceM.initialSyncComplete());
            // A wrong PIN fails with the single message "Invalid Pin".
            Assert.Equal(new[] { "Invalid Pin" }, MobileSettingsServiceM.LoginLocal("1111").FailMessages);

            MobileSettingsServiceM.UpdateMobileLastSync(1796000100);
            var synced = MobileSettingsServiceM.UpdateServerLastSync(1796000000);
            Assert.True(MobileSettingsServiceM.initialSyncComplete());
            // UpdateServerLastSync returns the updated settings, which hold both stamps. After
            // these calls initialSyncComplete is true.
            Assert.Equal((1796000000, 1796000100), (synced.LastSyncInfo.LastSync_ServerEpochTimestamp, synced.LastSyncInfo.LastSync_MobileEpochTimestamp));
            Assert.Equal(scoutId, MobileSettingsServiceM.LoginLocal("4321").Result.ScoutId);
        }

        [Fact]
        public void A_log_written_with_logInfo_comes_back_within_its_time_window()
        {
            // logInfo writes an info entry dated now, with no user id.
            MobileLogService.logInfo(LogDetails.other("App Starting"), "App ctor");
            var old = new MobileLog(Guid.NewGuid(), null, MobileLogType.LogTypeError, LogDetails.other("Sync"), DateTime.Now.AddDays(-1), "yesterday", "1.0");
            JalverenDb.MobileLogRepository.save(MobileLogMapping.createLocalEntity(old));

            // get(0.1) leaves out the entry dated one day back, so only logInfo's entry returns.
            var log = Assert.Single(JalverenDb.MobileLogRepository.get(0.1)).Entity;
            Assert.Equal("App ctor", log.Info);
            Assert.Equal(LogDetails.other("App Starting"), log.Details);
            // LogType is an F# value compared with F#'s structural GenericEqualityComparer.
            Assert.True(log.LogType.Equals(MobileLogType.LogTypeInfo, LanguagePrimitives.GenericEqualityComparer));
            Assert.Null(log.UserId);
        }

        [Fact]
        public void The_route_location_and_respondent_lookups_list_what_was_stored()
        {
            // The scout's route list holds north only, so north is the only route assigned to it.
            var north = NewRoute("North", client.Id);
            var south = NewRoute("South", client.Id);
            var scout = User.NewScout(new ScoutUser(UserId.create(Guid.NewGuid()), ListModule.OfArray(new[] { north.Id }), FSharpList<SurveyId.T>.Empty,
                EntitiesTests.Info("Thandi", "0821234567")));
            // The client is saved so the lookups can resolve structure names such as "Outlet".
            JalverenDb.ClientRepository.save(ClientMapping.createLocalEntity(client));
            foreach (var user in new[] { scout, respondent })
                JalverenDb.UserRepository.saveUser(UserMapping.createLocalEntity(user));
            foreach (var location in new[] { region, outlet })
                JalverenDb.LocationRepository.saveLocation(LocationMapping.createLocalEntity(location));
            // South is saved first, yet North is expected first, so AllRoutes' order does not
            // follow the order of saving.
            foreach (var route in new[] { south, north })
                JalverenDb.RouteRepository.save(RouteMapping.createLocalEntity(route));

            Assert.Equal(new[] { ("North", true), ("South", false) }, SettingsServiceM.AllRoutes().Select(r => (r.Name, r.IsAssignedToScout)));
            var located = Assert.Single(SettingsServiceM.AllRouteLocations(north.Id.Item));
            // The parent's name comes from the saved region, and the structure's name comes from
            // the client's structures.
            Assert.Equal((outlet.Id.Item, "Spaza 12", "Gauteng", "Outlet"), (located.Id, located.Name, located.ParentLocationName, located.LocationStructureName));
            var listed = Assert.Single(SettingsServiceM.AllLocationRespondents(outlet.Id.Item));
            // The name is the full name, built from Info's fixed last name "Dlamini".
            Assert.Equal((respondent.GetId.Item, "Lerato Dlamini", "0831112222"), (listed.Id, listed.Name, listed.Mobile));
            Assert.Equal("Spaza 12", SettingsServiceM.GetLocationInfo(outlet.Id.Item).Name);
        }
    }
}
