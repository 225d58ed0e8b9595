/*
 * Supplies the pick-route, pick-location and respondent-form pages, and saves what the form sends
 * back. Routes come from SettingsServiceM.AllRoutes and a route's locations from
 * AllRouteLocations, each reduced to an id-and-name record. The chosen location id goes forward in
 * AddRespondentEdit and returns inside SaveRespondentEdit. saveRespondent turns the form's plain
 * strings into optional typed values, builds a respondent user for the default client with no
 * login, stores it through the user repository and then queues its id for the push to the server.
 */
using System;
using System.Linq;
using Jalveren.Core.Mobile.Repository;
using Microsoft.FSharp.Core;
using static Jalveren.Core.WrappedString;

namespace Jalveren.Core.Mobile.ViewModels
{
    /// <summary>
    /// One route in the route picker: the route's id and the name it shows.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class AddRespondentRouteItem : StructuralRecord<AddRespondentRouteItem>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Guid Id { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string RouteName { get; }

        public AddRespondentRouteItem(Guid id, string routeName)
        {
            Id = id;
            RouteName = routeName;
        }

        /// <summary>
        /// The values here follow the Field numbers, Id as 0 and RouteName as 1; a field added to
        /// the record belongs in both places, at the same position.
        /// </summary>
        internal override object[] FieldValues => new object[] { Id, RouteName };
    }

    /// <summary>
    /// The route picker's list, one item per route in the order AllRoutes gives them.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class AddRespondentRoute : StructuralRecord<AddRespondentRoute>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public AddRespondentRouteItem[] Routes { get; }

        public AddRespondentRoute(AddRespondentRouteItem[] routes)
        {
            Routes = routes;
        }

        internal override object[] FieldValues => new object[] { Routes };
    }

    /// <summary>
    /// One location of the chosen route, with the name the location list shows.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class AddRespondentLocation : StructuralRecord<AddRespondentLocation>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Guid Id { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Location { get; }

        public AddRespondentLocation(Guid id, string location)
        {
            Id = id;
            Location = location;
        }

        internal override object[] FieldValues => new object[] { Id, Location };
    }

    /// <summary>
    /// The location a new respondent is added at.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class AddRespondentEdit : StructuralRecord<AddRespondentEdit>
    {
        /// <summary>
        /// A plain Guid; saveRespondent wraps it as LocationId.T only when it builds the
        /// respondent.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Guid LocationId { get; }

        public AddRespondentEdit(Guid locationId)
        {
            LocationId = locationId;
        }

        internal override object[] FieldValues => new object[] { LocationId };
    }

    /// <summary>
    /// A new respondent as the form gives it: the location and the person's details.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SaveRespondentEdit : StructuralRecord<SaveRespondentEdit>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Guid LocationId { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string FirstName { get; }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string LastName { get; }

        /// <summary>
        /// Mobile, OtherPhone and Email go through given, so null or blank text stores no number or
        /// email address.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string Mobile { get; }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public string OtherPhone { get; }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public string Email { get; }

        /// <summary>
        /// The three address lines, taken together, decide whether any address is stored at all.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public string Address1 { get; }

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public string Address2 { get; }

        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public string Address3 { get; }

        public SaveRespondentEdit(Guid locationId, string firstName, string lastName, string mobile, string otherPhone, string email, string address1,
            string address2, string address3)
        {
            LocationId = locationId;
            FirstName = firstName;
            LastName = lastName;
            Mobile = mobile;
            OtherPhone = otherPhone;
            Email = email;
            Address1 = address1;
            Address2 = address2;
            Address3 = address3;
        }

        internal override object[] FieldValues => new object[] { LocationId, FirstName, LastName, Mobile, OtherPhone, Email, Address1, Address2, Address3 };
    }

    /// <summary>
    /// Adding a respondent at a location of a route on the phone: stored and queued for the server.
    /// </summary>
    public static class UtilityAddRespondentViewModel
    {
        /// <summary>
        /// Gives an empty array when there are no routes; no route is filtered out here.
        /// </summary>
        public static AddRespondentRoute getSelectLocationViewModel() =>
            new AddRespondentRoute(SettingsServiceM.AllRoutes().Select(r => new AddRespondentRouteItem(r.Id, r.Name)).ToArray());

        /// <summary>
        /// Keeps only each location's id and name, in the order AllRouteLocations returns them.
        /// </summary>
        public static AddRespondentLocation[] loadRouteLocations(Guid routeId) =>
            SettingsServiceM.AllRouteLocations(routeId).Select(l => new AddRespondentLocation(l.Id, l.Name)).ToArray();

        /// <summary>
        /// Wraps the id as it is, without looking the location up.
        /// </summary>
        public static AddRespondentEdit getRespondentEdit(Guid locationId) => new AddRespondentEdit(locationId);

        /// <summary>
        /// Gives None (null, as F# represents it) for null, empty or whitespace-only text, and Some
        /// of f otherwise; f gets the text untrimmed and is never called on blank text. For
        /// example, "  " gives None and " 0412" gives Some(f(" 0412")).
        /// </summary>
        static FSharpOption<T> given<T>(string text, Func<string, T> f) => string.IsNullOrWhiteSpace(text) ? null : FSharpOption<T>.Some(f(text));

        /// <summary>
        /// The respondent (no login) of the client at the location, stored and queued; OK with its
        /// id. Blank details are left out; the address is there when a line of it is given.
        /// </summary>
        public static OperationResult<Guid> saveRespondent(SaveRespondentEdit edit)
        {
            var address = string.IsNullOrWhiteSpace(edit.Address1 + edit.Address2 + edit.Address3) ? null
                : FSharpOption<PostalAddress.T>.Some(PostalAddress.T.NewPostalAddress(new PostalAddress.GenericPostalAddress(String100.NewString100(edit.Address1 ?? ""),
                    String100.NewString100(edit.Address2 ?? ""), given(edit.Address3, String100.NewString100), null, null)));
            // The name is always Some, whatever the name fields hold; the second argument is the
            // first name in lower case, or "" when it is null.
            var info = new UserInfo(FSharpOption<PersonalName.T>.Some(new PersonalName.T(String50.NewString50(edit.FirstName), String50.NewString50(edit.LastName))),
                (edit.FirstName ?? "").ToLowerInvariant(), given(edit.Email, EmailAddress.T.NewEmailAddress), given(edit.OtherPhone, PhoneNumber.T.NewPhoneNumber),
                given(edit.Mobile, PhoneNumber.T.NewPhoneNumber), null, null, address, LoginMethod.NoLogin);
            // Each call makes a new Guid, so saving the same form twice stores two respondents.
            var user = User.NewRespondent(new RespondentUser(UserId.create(Guid.NewGuid()), SettingsServiceM.getDefaultClient().Id, LocationId.create(edit.LocationId), info));
            JalverenDb.UserRepository.saveUser(UserMapping.createLocalEntity(user));
            // The user is queued after the save, so the pushed id names a user that is already in
            // the local store.
            JalverenServicesUtil.addToPushQueue(new[] { MobilePushId.NewRespondentPushId(user.GetId) });
            // Nothing here builds a failed result; an exception thrown by any step leaves the
            // method instead.
            return OperationResult<Guid>.OkResult(user.GetId.Item);
        }
    }
}
