/*
 * Builds one value of each kind the sync download carries, zips them all with zipSyncDownload and
 * reads each part back through its own unZip reader. F# records and unions compare by value, so
 * Assert.Equal checks every field. The locations, client, route and users all share ids, which
 * makes the references between them consistent.
 */
using System;
using Jalveren.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;

namespace Jalveren.Tests
{
    // The sync download's format, written by the server's zipSyncDownload.
    public class SyncZipTests
    {
        [Fact]
        public void A_sync_zip_reads_back_equal_through_each_unZip_reader()
        {
            var client = new Client(ClientId.T.NewClientId(Guid.NewGuid()), CustomerId.T.NewCustomerId(Guid.NewGuid()), "Acme",
                ListModule.OfArray(new[] { new LocationStructure(Guid.NewGuid(), "Region"), new LocationStructure(Guid.NewGuid(), "Outlet") }));
            // The region is the top level: it has no parent and no coordinates (F# None is passed
            // as null). It uses the client's first location structure.
            var region = new LocationItem(LocationId.create(Guid.NewGuid()), client.Id, "Gauteng", "", null, client.LocationStructures.Head, null, null);
            // The outlet names the region as its parent, takes the second structure ("Outlet") and
            // carries Some longitude/latitude values, so both option states go through the zip.
            var outlet = new LocationItem(LocationId.create(Guid.NewGuid()), client.Id, "Spaza 12", "Corner shop", FSharpOption<LocationId.T>.Some(region.Id),
                client.LocationStructures.Tail.Head, FSharpOption<decimal>.Some(28.0473m), FSharpOption<decimal>.Some(-26.2041m));
            // The route belongs to the client, starts at the region and lists only the outlet.
            var route = new Route(RouteId.T.NewRouteId(Guid.NewGuid()), "North", "R1", client.Id, FSharpOption<LocationId.T>.Some(region.Id), ListModule.OfArray(new[] { outlet.Id }));
            var info = EntitiesTests.Info("Thandi", "0821234567");
            var scout = User.NewScout(new ScoutUser(UserId.create(Guid.NewGuid()), ListModule.OfArray(new[] { route.Id }), FSharpList<SurveyId.T>.Empty, info));
            var supervisor = User.NewSupervisor(new SupervisorUser(UserId.create(Guid.NewGuid()), client.Id, null, ListModule.OfArray(new[] { route.Id }), info));
            var respondent = User.NewRespondent(new RespondentUser(UserId.create(Guid.NewGuid()), client.Id, outlet.Id, EntitiesTests.Info(null, null)));
            var tasks = ListModule.OfArray(new[] { ScoutTaskTests.NewTask() });
            var built = new SurveyDefinitionTests.Built();
            // The survey is set live first, and Ok unwraps the result of setLive.
            var survey = SurveyDefinitionTests.Ok(ManageSurvey.setLive(built.Survey));

            // The arguments are positional, so each list or option must sit in the slot its reader
            // expects.
            var zip = SyncZip.zipSyncDownload(ListModule.OfArray(new[] { region, outlet }), ListModule.OfArray(new[] { respondent }),
                FSharpOption<User>.Some(scout), FSharpOption<Client>.Some(client), ListModule.OfArray(new[] { route }),
                ListModule.OfArray(new[] { survey }), ListModule.OfArray(new[] { built.Category }), FSharpOption<User>.Some(supervisor), new ScoutSyncInfo(1796000000), tasks);

            // Both locations come back in the order they were written.
            Assert.Equal(new[] { region, outlet }, SyncZip.unZipLocations(zip));
            Assert.Equal(respondent, Assert.Single(SyncZip.unZipRespondents(zip)));
            Assert.Equal(scout, SyncZip.unZipScout(zip).Value);
            Assert.Equal(client, SyncZip.unZipClient(zip).Value);
            Assert.Equal(route, Assert.Single(SyncZip.unZipRoute(zip)));
            Assert.Equal(survey, Assert.Single(SyncZip.unZipSurveys(zip)));
            Assert.Equal(built.Category, Assert.Single(SyncZip.unZipSurveyCategory(zip)));
            Assert.Equal(supervisor, SyncZip.unZipSupervisor(zip).Value);
            // The tasks are compared as whole F# lists, element by element.
            Assert.Equal(tasks, SyncZip.unZipTasks(zip));
            Assert.Equal(1796000000, SyncZip.unZipSyncInfo(zip).ServerSyncTimestamp);
            // The outlet's structure id resolves to the name it was given in the client's
            // structure list, which was the second entry, "Outlet".
            Assert.Equal("Outlet", client.GetLocationStructureName(outlet.LocationStructure.LocationStructureId));
        }
    }
}
