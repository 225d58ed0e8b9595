/*
 * Immutable records for a client's location hierarchy, its locations and its routes, each filled
 * once through its constructor with read-only properties. Fields returns each record's values in
 * the same order as the Field indices on its properties. A LocationItem holds its whole
 * LocationStructure level but refers to its parent and client by id only. A Route refers to its
 * locations by id and orders routes by Id first, handing ties to RouteComparer. Client resolves a
 * location structure id to its display name.
 */
using System;
using System.Collections;
using App.Logging;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    /// <summary>
    /// One level of a client's location hierarchy (region, town, outlet, …).
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class LocationStructure : StructuralValue<LocationStructure>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Guid LocationStructureId { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Name { get; }

        public LocationStructure(Guid locationStructureId, string name)
        {
            LocationStructureId = locationStructureId;
            Name = name;
        }

        /// <summary>
        /// Values in Field index order (0 then 1); a new property needs an entry here at its index
        /// position.
        /// </summary>
        internal override object[] Fields() { return new object[] { LocationStructureId, Name }; }
    }

    /// <summary>
    /// A customer's client: its locations, routes, respondents and tasks belong to it. Its
    /// location structures name the levels of its locations, top level first.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Client : StructuralValue<Client>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public ClientId.T Id { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public CustomerId.T CustomerId { get; }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string Name { get; }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpList<LocationStructure> LocationStructures { get; }

        public Client(ClientId.T id, CustomerId.T customerId, string name, FSharpList<LocationStructure> locationStructures)
        {
            Id = id;
            CustomerId = customerId;
            Name = name;
            LocationStructures = locationStructures;
        }

        /// <summary>
        /// Kept in the same order as the Field indices 0 to 3 above.
        /// </summary>
        internal override object[] Fields() { return new object[] { Id, CustomerId, Name, LocationStructures }; }

        /// <summary>
        /// The client's name for a location structure; "--" for one it does not have.
        /// </summary>
        public string GetLocationStructureName(Guid locationStructureId)
        {
            // Linear scan in list order, so with duplicate ids the first match wins and an empty
            // list always gives "--". For example, with structures [(g1, "Region"), (g2, "Town")],
            // g2 returns "Town" and an unknown g3 returns "--".
            foreach (LocationStructure structure in LocationStructures)
            {
                if (structure.LocationStructureId == locationStructureId)
                {
                    return structure.Name;
                }
            }
            return "--";
        }
    }

    /// <summary>
    /// A place a survey is answered at, under an optional parent location, at one level of the
    /// client's location structure. Coordinates are None where none were captured.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class LocationItem : StructuralValue<LocationItem>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public LocationId.T Id { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public ClientId.T ClientId { get; }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string Name { get; }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string Description { get; }

        /// <summary>
        /// None where the location has no parent; Some holds the parent's id, not the parent item.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpOption<LocationId.T> ParentLocation { get; }

        /// <summary>
        /// The whole level value is held, not just its id, so the level's name is read straight
        /// from the location.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public LocationStructure LocationStructure { get; }

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public FSharpOption<decimal> Longitude { get; }

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public FSharpOption<decimal> Latitude { get; }

        public LocationItem(LocationId.T id, ClientId.T clientId, string name, string description, FSharpOption<LocationId.T> parentLocation, LocationStructure locationStructure, FSharpOption<decimal> longitude, FSharpOption<decimal> latitude)
        {
            Id = id;
            ClientId = clientId;
            Name = name;
            Description = description;
            ParentLocation = parentLocation;
            LocationStructure = locationStructure;
            Longitude = longitude;
            Latitude = latitude;
        }

        /// <summary>
        /// All eight values, in the order of Field indices 0 to 7.
        /// </summary>
        internal override object[] Fields() { return new object[] { Id, ClientId, Name, Description, ParentLocation, LocationStructure, Longitude, Latitude }; }
    }

    /// <summary>
    /// A client's route: the locations a scout visits, optionally within one parent location.
    /// Ordered by Id, then RouteComparer's chain over the other fields.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Route : StructuralValue<Route>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public RouteId.T Id { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Name { get; }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string Code { get; }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public ClientId.T ClientId { get; }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpOption<LocationId.T> ParentLocation { get; }

        /// <summary>
        /// Holds location ids in list order, not LocationItem values.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FSharpList<LocationId.T> Locations { get; }

        public Route(RouteId.T id, string name, string code, ClientId.T clientId, FSharpOption<LocationId.T> parentLocation, FSharpList<LocationId.T> locations)
        {
            Id = id;
            Name = name;
            Code = code;
            ClientId = clientId;
            ParentLocation = parentLocation;
            Locations = locations;
        }

        /// <summary>
        /// Same order as the Field indices 0 to 5 above.
        /// </summary>
        internal override object[] Fields() { return new object[] { Id, Name, Code, ClientId, ParentLocation, Locations }; }

        public override int CompareTo(Route obj)
        {
            // Any route sorts after null: a null argument gives 1.
            if (obj == null)
            {
                return 1;
            }
            // Id decides first; if the ids compare as -1, that is returned without calling
            // RouteComparer, and only a tie of 0 reaches it.
            int order = Id.CompareTo(obj.Id);
            return order != 0 ? order : RouteComparer.Compare(this, obj, null);
        }

        public override int CompareTo(object obj, IComparer comp)
        {
            // obj must be a Route or null; an object of any other type makes this cast throw
            // InvalidCastException before the null check runs.
            Route other = (Route)obj;
            if (other == null)
            {
                return 1;
            }
            // Same order as the overload above, but the supplied comparer is passed both to the id
            // comparison and to RouteComparer.CompareWith.
            int order = Id.CompareTo(other.Id, comp);
            return order != 0 ? order : RouteComparer.CompareWith(comp, this, other, null);
        }
    }
}
