using System;
using System.Linq;
using Jalveren.Core.Mobile.Repository;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Jalveren.Core.Mobile.ViewModels
{
    /// <summary>
    /// A location a new location can be put under.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ParentLocationItem : StructuralRecord<ParentLocationItem>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Guid Id { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string ParentLocation { get; }

        public ParentLocationItem(Guid id, string parentLocation)
        {
            Id = id;
            ParentLocation = parentLocation;
        }

        internal override object[] FieldValues => new object[] { Id, ParentLocation };
    }

    /// <summary>
    /// A route with the locations a new location on it can be put under.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class RouteItem : StructuralRecord<RouteItem>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Guid Id { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string RouteName { get; }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public ParentLocationItem[] ParentLocations { get; }

        public RouteItem(Guid id, string routeName, ParentLocationItem[] parentLocations)
        {
            Id = id;
            RouteName = routeName;
            ParentLocations = parentLocations;
        }

        internal override object[] FieldValues => new object[] { Id, RouteName, ParentLocations };
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class AddLocationSelectRouteAndParent : StructuralRecord<AddLocationSelectRouteAndParent>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public RouteItem[] Routes { get; }

        public AddLocationSelectRouteAndParent(RouteItem[] routes)
        {
            Routes = routes;
        }

        internal override object[] FieldValues => new object[] { Routes };
    }

    /// <summary>
    /// The name of a level of the client's locations, as the add-location pages label it.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class AddLocationEditInSurveyResponse : StructuralRecord<AddLocationEditInSurveyResponse>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string LocationStructurename { get; }

        public AddLocationEditInSurveyResponse(string locationStructurename)
        {
            LocationStructurename = locationStructurename;
        }

        internal override object[] FieldValues => new object[] { LocationStructurename };
    }

    /// <summary>
    /// What the add-location form shows and saves under: the route, the parent and the level of
    /// the new location.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class AddLocationEdit : StructuralRecord<AddLocationEdit>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Guid RouteId { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string RouteName { get; }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public Guid ParentLocationId { get; }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string ParentLocationName { get; }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public string LocationStructurename { get; }

        public AddLocationEdit(Guid routeId, string routeName, Guid parentLocationId, string parentLocationName, string locationStructurename)
        {
            RouteId = routeId;
            RouteName = routeName;
            ParentLocationId = parentLocationId;
            ParentLocationName = parentLocationName;
            LocationStructurename = locationStructurename;
        }

        internal override object[] FieldValues => new object[] { RouteId, RouteName, ParentLocationId, ParentLocationName, LocationStructurename };
    }

    /// <summary>
    /// Adding a location to a route on the phone: a new location goes under a parent location, one
    /// level below it in the client's location structures; it is stored, added to the route and
    /// queued for the server with the route addition.
    /// </summary>
    public static class UtilityAddLocationViewModel
    {
        static Route route(Guid routeId) => JalverenDb.RouteRepository.getByEntityId(routeId.ToString()).Value.Entity;

        static LocationItem location(LocationId.T id) => JalverenDb.LocationRepository.getLocationByEntityId(id.Item.ToString())?.Value.Entity;

        /// <summary>
        /// The level below the parent's (the parent's own when it is the lowest).
        /// </summary>
        static LocationStructure childStructure(Client client, LocationItem parent) =>
            client.LocationStructures.SkipWhile(s => s.LocationStructureId != parent.LocationStructure.LocationStructureId).Skip(1).FirstOrDefault() ?? parent.LocationStructure;

        static LocationItem[] parents(Guid routeId)
        {
            var r = route(routeId);
            var ids = (r.ParentLocation == null ? new LocationId.T[0] : new[] { r.ParentLocation.Value })
                .Concat(r.Locations.Select(location).Where(l => l != null && l.ParentLocation != null).Select(l => l.ParentLocation.Value));
            return ids.Distinct().Select(location).Where(l => l != null).ToArray();
        }

        /// <summary>
        /// The route's parent location and the parents of its locations.
        /// </summary>
        public static ParentLocationItem[] getRouteParentLocationItems(Guid routeId) =>
            parents(routeId).Select(l => new ParentLocationItem(l.Id.Item, l.Name)).ToArray();

        public static AddLocationSelectRouteAndParent getSelectParentLocationViewModel() =>
            new AddLocationSelectRouteAndParent(SettingsServiceM.AllRoutes().Select(r => new RouteItem(r.Id, r.Name, getRouteParentLocationItems(r.Id))).ToArray());

        /// <summary>
        /// The level a location added on the route takes (below its first parent); "--" when the
        /// route has none.
        /// </summary>
        public static AddLocationEditInSurveyResponse addLocationEditInSurveyResponseViewModel(Guid routeId)
        {
            var parent = parents(routeId).FirstOrDefault();
            return new AddLocationEditInSurveyResponse(parent == null ? "--" : childStructure(SettingsServiceM.getDefaultClient(), parent).Name);
        }

        /// <summary>
        /// The level of the route's parent locations.
        /// </summary>
        public static AddLocationEditInSurveyResponse chooseParentLocationforEditInSurveyResponseViewModel(Guid routeId)
        {
            var parent = parents(routeId).FirstOrDefault();
            return new AddLocationEditInSurveyResponse(parent == null ? "--" : parent.LocationStructure.Name);
        }

        public static AddLocationEdit addLocationEditViewModel(Guid routeId, Guid parentLocationId)
        {
            var parent = location(LocationId.create(parentLocationId));
            return new AddLocationEdit(routeId, route(routeId).Name, parentLocationId, parent.Name, childStructure(SettingsServiceM.getDefaultClient(), parent).Name);
        }

        /// <summary>
        /// Stores the new location under the parent with its position, adds it to the route and
        /// queues both for the server; answers the new location's id.
        /// </summary>
        public static Guid saveLocation(string name, string description, decimal longitude, decimal latitude, Guid parentLocationId, Guid routeId)
        {
            var client = SettingsServiceM.getDefaultClient();
            var parent = location(LocationId.create(parentLocationId));
            var item = new LocationItem(LocationId.create(Guid.NewGuid()), client.Id, name, description ?? "", FSharpOption<LocationId.T>.Some(parent.Id),
                childStructure(client, parent), FSharpOption<decimal>.Some(longitude), FSharpOption<decimal>.Some(latitude));
            JalverenDb.LocationRepository.saveLocation(LocationMapping.createLocalEntity(item));
            var r = route(routeId);
            JalverenDb.RouteRepository.save(RouteMapping.createLocalEntity(new Route(r.Id, r.Name, r.Code, r.ClientId, r.ParentLocation,
                ListModule.OfSeq(r.Locations.Append(item.Id)))));
            JalverenServicesUtil.addToPushQueue(new[] { MobilePushId.NewLocationPushId(item.Id), MobilePushId.NewRouteAddLocationId(new RouteAddLocationInfo(routeId, item.Id.Item)) });
            return item.Id.Item;
        }
    }
}
