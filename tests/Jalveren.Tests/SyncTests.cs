using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Jalveren.Core;
using Jalveren.Core.Mobile;
using Jalveren.Core.Mobile.Repository;
using Jalveren.Core.Mobile.ViewModels;
using Jalveren.SyncServer;
using Microsoft.AspNetCore.Builder;
using Microsoft.FSharp.Core;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;
using Xunit;

namespace Jalveren.Tests
{
    // Issue 8: a fresh device against the sync server's stand-in, started in-process on a free
    // loopback port with its store in a temp folder: login, download, push, PIN change.
    public class SyncTests : IDisposable
    {
        internal const string Mobile = "0821234567";
        readonly string dataDir = Directory.CreateTempSubdirectory("jalveren-server").FullName;
        readonly WebApplication server;

        public SyncTests()
        {
            TestDevice.FreshDevice();
            server = SyncServerApp.Start("http://127.0.0.1:0", dataDir);
        }

        public void Dispose() => server.DisposeAsync().AsTask().Wait();

        Task<OperationResult<JalverenMobileSettingsFlat>> Login(string pin) => MobileSettingsServiceM.LoginToServer(Mobile, pin, server.Urls.First());

        // The entities of one of the server's tables ({name}.json in its data folder).
        IEnumerable<T> OnServer<T>(string table) =>
            JArray.Parse(File.ReadAllText(Path.Combine(dataDir, table + ".json"))).Select(row => row["Entity"].ToObject<T>());

        // As a service queues an entity: the stored queue read, the id added, the queue saved.
        static void Queue(Func<MobileToServerPush, MobileToServerPush> add) =>
            JalverenDb.MobileToServerPushRepository.save(MobileToServerPushMapping.createLocalEntity(add(JalverenDb.MobileToServerPushRepository.get().Entity)));

        [Fact]
        public async Task Login_with_the_seeds_mobile_and_pin_stores_the_scout_and_a_wrong_pin_is_refused()
        {
            var refused = await Login("9999");
            Assert.Equal((OperationStatus.Fail, "Login failed"), (refused.Status, refused.FailMessages.Single()));
            Assert.False(MobileSettingsServiceM.isMobileInitialized());

            var login = await Login("1234");
            Assert.Equal(OperationStatus.OK, login.Status);
            var settings = MobileSettingsServiceM.getSettings().Result;
            var scout = Assert.IsType<User.Scout>(Assert.Single(OnServer<User>("users"), u => u.GetId.Item == settings.ScoutId));
            Assert.Equal(("Thandi Dlamini", server.Urls.First(), Mobile, "1234", ServerTokenStatusFlat.TokenOk),
                (scout.GetUserInfo.GetFullName, settings.ServerUrl, settings.Login.Mobile, settings.Login.Pin, settings.Token.Status));
            Assert.False(MobileSettingsServiceM.initialSyncComplete());
        }

        [Fact]
        public async Task TriggerSync_fills_the_local_tables_from_the_download_and_keeps_the_servers_stamp()
        {
            var scoutId = (await Login("1234")).Result.ScoutId;
            int before = EpochUtil.toEpoch(DateTime.Now);
            Assert.Equal(7, (await SyncUtilityM.TriggerSync()).Length);

            Assert.Equal("Acme Retail", Assert.Single(JalverenDb.ClientRepository.getAllClients()).Entity.Name);
            Assert.Equal(scoutId, Assert.Single(JalverenDb.UserRepository.getAll(UserType.ScoutUserType)).Entity.GetId.Item);
            Assert.Single(JalverenDb.UserRepository.getAll(UserType.SupervisorUserType));
            var route = Assert.Single(SettingsServiceM.AllRoutes());
            Assert.Equal(("Soweto run", true), (route.Name, route.IsAssignedToScout));
            var spaza = SettingsServiceM.AllRouteLocations(route.Id).Single(l => l.Name == "Spaza 12");
            Assert.Equal("Nomsa Khumalo", Assert.Single(SettingsServiceM.AllLocationRespondents(spaza.Id)).Name);
            var surveys = JalverenDb.ScoutTaskRepository.getAll().Select(t => JalverenDb.SurveyDefinitionRepository.getByEntityIdUnwrapped(t.Entity.SurveyId.Item.ToString()).Value.Name);
            Assert.Equal(new[] { "Customer visit", "Shop audit" }, surveys.OrderBy(n => n));

            var stamp = MobileSettingsServiceM.getSettings().Result.LastSyncInfo;
            Assert.True(MobileSettingsServiceM.initialSyncComplete());
            Assert.InRange(stamp.LastSync_ServerEpochTimestamp, before, EpochUtil.toEpoch(DateTime.Now));
        }

        [Fact]
        public async Task A_queued_result_and_task_change_reach_the_server_are_acked_and_are_not_pushed_again()
        {
            await Login("1234");
            await SyncUtilityM.TriggerSync();
            var task = JalverenDb.ScoutTaskRepository.getAll().Select(t => t.Entity).First();
            var survey = JalverenDb.SurveyDefinitionRepository.getByEntityIdUnwrapped(task.SurveyId.Item.ToString()).Value;
            var result = SurveyResultWorkflow.startSurveyResult(((Chessie.ErrorHandling.Result<SurveyResult, DomainMessage>.Ok)
                SurveyResultWorkflow.initializeSurveyResult(FSharpOption<ScoutTask>.Some(task), task.ClientId, survey)).Item1);
            var started = ManageScoutTask.setTaskStarted(result.surveyResultId, task);
            JalverenDb.SurveyResultRepository.save(SurveyResultMapping.createLocalEntity(result));
            JalverenDb.ScoutTaskRepository.save(ScoutTaskMapping.createLocalEntity(started));
            Queue(q => MobilePushService.addToPush(MobilePushId.NewSurveyResultPushId(result.surveyResultId), q));
            Queue(q => MobilePushService.addScoutTaskToPush(started.Id, q));

            var acked = await SyncUtilityM.TriggerPush();

            Assert.Equal(new[] { result.surveyResultId.Item.ToString(), started.Id.Item.ToString() }.OrderBy(id => id), acked.OrderBy(id => id));
            Assert.Equal(result, Assert.Single(OnServer<SurveyResult>("results")));
            Assert.Equal(started, OnServer<ScoutTask>("tasks").Single(t => t.Id.Equals(task.Id)));
            Assert.All(JalverenDb.MobileToServerPushRepository.get().Entity.Items, i => Assert.True(i.Status.IsPushed));
            Assert.Empty(await SyncUtilityM.TriggerPush());
        }

        [Fact]
        public async Task A_queued_photo_and_the_recent_logs_arrive_on_the_server()
        {
            await Login("1234");
            string picture = await DependencyService.Get<ICameraProvider>().TakePicture();
            Queue(q => MobilePushService.addToPush(MobilePushId.NewImagePushId(Path.GetFileName(picture)), q));
            MobileLogService.logInfo(LogDetails.other("Sync"), "pushing the logs");

            Assert.Equal(new[] { Path.GetFileName(picture) }, await SyncUtilityM.TriggerPushAttachments());
            Assert.Equal(File.ReadAllBytes(picture), File.ReadAllBytes(Path.Combine(dataDir, "attachments", Path.GetFileName(picture))));
            Assert.Empty(await SyncUtilityM.TriggerPushAttachments());

            Assert.Equal(new[] { "OK" }, await SyncUtilityM.TriggerPushAllRecentLogs());
            Assert.Contains("pushing the logs", File.ReadAllText(Assert.Single(Directory.GetFiles(Path.Combine(dataDir, "logs")))));
        }

        [Fact]
        public async Task A_changed_pin_works_on_the_next_login_and_a_short_pin_or_a_wrong_old_pin_is_refused()
        {
            await Login("1234");
            var tooShort = await ChangePasswordViewModel.attemptUpdatePassword(Mobile, "1234", "12");
            Assert.Equal((OperationStatus.Fail, DomainMessage.NewMobileChangePin("New Pin invalid").ToString()), (tooShort.Status, tooShort.FailMessages.Single()));
            var wrongOld = await ChangePasswordViewModel.attemptUpdatePassword(Mobile, "4321", "5678");
            Assert.Equal(DomainMessage.NewMobileChangePin("failed to update on server").ToString(), wrongOld.FailMessages.Single());

            var changed = await ChangePasswordViewModel.attemptUpdatePassword(Mobile, "1234", "5678");
            Assert.Equal((OperationStatus.OK, "5678"), (changed.Status, changed.Result.Login.Pin));
            Assert.Equal(OperationStatus.Fail, (await Login("1234")).Status);
            Assert.Equal(OperationStatus.OK, (await Login("5678")).Status);
        }
    }
}
