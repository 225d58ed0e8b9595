/*
 * Logs a fresh device in to the in-process server, runs one sync and checks that the download
 * fills the local repositories and that the server's sync stamp is stored. xUnit builds a new
 * instance for each test, so the constructor wipes the device before every test runs. The test
 * logs in first and only then triggers the sync.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Jalveren.Core;
using Jalveren.Core.Mobile;
using Jalveren.Core.Mobile.Repository;
using Xunit;

namespace Jalveren.Tests
{
    // A fresh device against the sync server's stand-in, started in-process on a free
    // loopback port with its store in a temp folder: the download after a login. (Login, push and
    // PIN change through the pages: AccountTests.)
    public class SyncTests : WithServer
    {
        public SyncTests() => TestDevice.FreshDevice();

        [Fact]
        public async Task TriggerSync_fills_the_local_tables_from_the_download_and_keeps_the_servers_stamp()
        {
            var scoutId = (await LoginToServer()).Result.ScoutId;
            // Taken before the sync so that the stored server stamp can be bounded on both sides,
            // since the server runs in this process and uses the same clock.
            int before = EpochUtil.toEpoch(DateTime.Now);
            // The test expects exactly seven entries in the array TriggerSync returns.
            Assert.Equal(7, (await SyncUtilityM.TriggerSync()).Length);

            Assert.Equal("Acme Retail", Assert.Single(JalverenDb.ClientRepository.getAllClients()).Entity.Name);
            Assert.Equal(scoutId, Assert.Single(JalverenDb.UserRepository.getAll(UserType.ScoutUserType)).Entity.GetId.Item);
            Assert.Single(JalverenDb.UserRepository.getAll(UserType.SupervisorUserType));
            var route = Assert.Single(SettingsServiceM.AllRoutes());
            Assert.Equal(("Soweto run", true), (route.Name, route.IsAssignedToScout));
            var spaza = SettingsServiceM.AllRouteLocations(route.Id).Single(l => l.Name == "Spaza 12");
            Assert.Equal("Nomsa Khumalo", Assert.Single(SettingsServiceM.AllLocationRespondents(spaza.Id)).Name);
            // Each downloaded task's SurveyId is resolved to its survey definition. The names are
            // sorted before comparing, so the order in which the repository returns tasks does not
            // matter.
            var surveys = JalverenDb.ScoutTaskRepository.getAll().Select(t => JalverenDb.SurveyDefinitionRepository.getByEntityIdUnwrapped(t.Entity.SurveyId.Item.ToString()).Value.Name);
            Assert.Equal(new[] { "Customer visit", "Shop audit" }, surveys.OrderBy(n => n));

            var stamp = MobileSettingsServiceM.getSettings().Result.LastSyncInfo;
            Assert.True(MobileSettingsServiceM.initialSyncComplete());
            // The stamp must fall between the time taken before the sync and now.
            Assert.InRange(stamp.LastSync_ServerEpochTimestamp, before, EpochUtil.toEpoch(DateTime.Now));
        }
    }
}
