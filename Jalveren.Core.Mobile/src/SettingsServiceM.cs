/*
 * Turns entities from the local JalverenDb repositories into flat info records that callers can
 * show or pick from. Each public method looks records up by an id converted to a string, unwraps
 * each LocalEntity to its Entity, and projects the result into RouteInfo, LocationInfo or
 * RespondentInfo arrays. AllRoutes and AllRouteLocations both take the first stored client, so
 * they need at least one client to exist. A lookup that returns an F# option is tested against
 * null, because that is how None appears in C#.
 */
using Jalveren.Core.Mobile.Repository;
using Microsoft.FSharp.Collections;
using System;
using Microsoft.FSharp.Core;

namespace Jalveren.Core.Mobile {
public static partial class SettingsServiceM {
  internal static Client getDefaultClient()
{
Client result = null;
   // SeqModule.Head throws ArgumentException when getAllClients yields nothing, so this fails
   // rather than returning null.
   result = SeqModule.Head<Client>(SeqModule.Map<LocalEntity<Client>, Client>(FuncConvert.FromFunc<LocalEntity<Client>, Client>(x => x.Entity), JalverenDb.ClientRepository.getAllClients()));
return result;
}
  public static LocationInfo GetLocationInfo(Guid locationId)
{
LocationInfo result = null;
FSharpOption<LocalEntity<LocationItem>> option;
FSharpOption<LocalEntity<LocationItem>> sourceMatch = JalverenDb.LocationRepository.getLocationByEntityId(Operators.ToString(locationId));
// A null option means no location was found. The result then uses Guid.Empty and an empty name, so
// the caller always gets an object and never null.
if (sourceMatch != null) {option = sourceMatch;var x = option.Value;var location = x.Entity;var locationIdValue = location.Id;var id = locationIdValue.Item;result = new LocationInfo(id, location.Name, "--", "--");
} else {result = new LocationInfo(Guid.Empty, "", "--", "--");
}
return result;
}
  public static RouteInfo[] AllRoutes()
{
RouteInfo[] result = null;
var client = getDefaultClient();
// The first scout user is chosen once and shared by every route's getDefaultRespondent call. Head
// throws if there are no scouts. The mapping is lazy and only runs when ToArray consumes the
// sorted sequence.
var clientIdValue = client.Id;var clientId = clientIdValue.Item;var defaultScout = SeqModule.Head<User>(SeqModule.Map<LocalEntity<User>, User>(FuncConvert.FromFunc<LocalEntity<User>, User>(x => x.Entity), JalverenDb.UserRepository.getAll(UserType.ScoutUserType)));var routes = SeqModule.Map<LocalEntity<Route>, Route>(FuncConvert.FromFunc<LocalEntity<Route>, Route>(x => x.Entity), JalverenDb.RouteRepository.getByClientId(Operators.ToString(clientId)));Func<Route, RouteInfo> f = x => {var routeIdValue = x.Id;var id = routeIdValue.Item;return new RouteInfo(id, x.Name, SettingsServiceM.getDefaultRespondent(defaultScout, x.Id));};result = SeqModule.ToArray<RouteInfo>(SeqModule.SortBy<RouteInfo, string>(FuncConvert.FromFunc<RouteInfo, string>(x => x.Name), SeqModule.Map<Route, RouteInfo>(FuncConvert.FromFunc(f), routes)));
return result;
}

public static LocationInfo[] AllRouteLocations(Guid routeId)
{
LocationInfo[] result = null;
var client = SeqModule.Head<Client>(SeqModule.Map<LocalEntity<Client>, Client>(FuncConvert.FromFunc<LocalEntity<Client>, Client>(x => x.Entity), JalverenDb.ClientRepository.getAllClients()));
FSharpOption<LocalEntity<Route>> option;
FSharpOption<LocalEntity<Route>> sourceMatch = JalverenDb.RouteRepository.getByEntityId(Operators.ToString(routeId));
// An unknown route yields an empty array. Cons prepends, so ids [A,B,C] with B not found give the
// list [C;A]. Ids with no stored location are dropped, and the later sort by name hides the
// reversed order.
if (sourceMatch != null) {option = sourceMatch;var route = option.Value;var locationIds = route.Entity.Locations;Func<FSharpList<LocationItem>, LocationId.T, FSharpList<LocationItem>> folder = (acc, item) => {
string entityId = Operators.ToString(item.Item);
FSharpOption<LocalEntity<LocationItem>> locationMatch = JalverenDb.LocationRepository.getLocationByEntityId(entityId);
if (locationMatch != null) {var found = locationMatch.Value;return FSharpList<LocationItem>.Cons(found.Entity, acc);
} else {return acc;
}
};var locations = SeqModule.Fold<LocationId.T, FSharpList<LocationItem>>(FuncConvert.FromFunc(folder), FSharpList<LocationItem>.Empty, locationIds);Func<FSharpList<LocationItem>, LocationId.T, FSharpList<LocationItem>> folder1 = (acc, item) => {
string entityId1 = Operators.ToString(item.Item);
FSharpOption<LocalEntity<LocationItem>> locationMatch = JalverenDb.LocationRepository.getLocationByEntityId(entityId1);
if (locationMatch != null) {var found = locationMatch.Value;return FSharpList<LocationItem>.Cons(found.Entity, acc);
} else {return acc;
}
};var parentLocations = SeqModule.Fold<LocationId.T, FSharpList<LocationItem>>(FuncConvert.FromFunc(folder1), FSharpList<LocationItem>.Empty, SeqModule.Distinct<LocationId.T>(SeqModule.Choose<LocationItem, LocationId.T>(FuncConvert.FromFunc<LocationItem, FSharpOption<LocationId.T>>(x => x.ParentLocation), locations)));Func<LocationItem, LocationInfo> f = x => {
var locationIdValue = x.Id;var lid = locationIdValue.Item;
// Each location's parent name is resolved from the parentLocations list built above, not by a
// fresh lookup. The structure name comes from the default client.
return new LocationInfo(lid, x.Name, SettingsServiceM.getParentLocationName(parentLocations, x.ParentLocation), client.GetLocationStructureName(x.LocationStructure.LocationStructureId));
};result = SeqModule.ToArray<LocationInfo>(SeqModule.SortBy<LocationInfo, string>(FuncConvert.FromFunc<LocationInfo, string>(x => x.Name), SeqModule.Map<LocationItem, LocationInfo>(FuncConvert.FromFunc(f), locations)));
} else {result = new LocationInfo[] {  };
}
return result;
}
  public static RespondentInfo[] AllLocationRespondents(Guid locationId)
{
RespondentInfo[] result = null;
 Func<User, RespondentInfo> f = x => {
// The results stay in the order the repository returns them, with no sort. A location with no
// respondents gives an empty array.
var userIdValue = x.GetId;var id = userIdValue.Item;return new RespondentInfo(id, x.GetUserInfo.GetFullName, x.GetUserInfo.GetMobile);
};result = SeqModule.ToArray<RespondentInfo>(SeqModule.Map<User, RespondentInfo>(FuncConvert.FromFunc(f), SeqModule.Map<LocalEntity<User>, User>(FuncConvert.FromFunc<LocalEntity<User>, User>(x => x.Entity), JalverenDb.UserRepository.getRespondentByLocation(Operators.ToString(locationId)))));
return result;
}
}
}
