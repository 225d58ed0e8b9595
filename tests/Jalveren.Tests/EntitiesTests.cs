/*
 * Builds F# domain values from C# and checks their derived properties. It also checks that a User
 * survives a Newtonsoft.Json round trip with equality, hash and ordering intact. Info is shared
 * with LocalDatabaseTests.
 */
using System;
using Jalveren.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;
using Xunit;
using static Jalveren.Core.WrappedString;

namespace Jalveren.Tests
{
    // Users, entities and tasks, which travel as JSON in the sync zip and in pushes.
    public class EntitiesTests
    {
        internal static UserInfo Info(string first, string mobile)
        {
            // A null first name leaves the name None; the last name is always "Dlamini".
            var name = first == null ? null : FSharpOption<PersonalName.T>.Some(new PersonalName.T(String50.NewString50(first), String50.NewString50("Dlamini")));
            var phone = mobile == null ? null : FSharpOption<PhoneNumber.T>.Some(PhoneNumber.T.NewPhoneNumber(mobile));
            var address = FSharpOption<PostalAddress.T>.Some(PostalAddress.T.NewPostalAddress(new PostalAddress.GenericPostalAddress(
                String100.NewString100("12 Main St"), String100.NewString100("Soweto"), null, FSharpOption<String100>.Some(String100.NewString100("2001")), null)));
            // A null mobile gives no phone and NoLogin. Otherwise the login is the mobile with the
            // fixed PIN "1234".
            var login = mobile == null ? LoginMethod.NoLogin : LoginMethod.NewMobilePassword(phone.Value, "1234");
            return new UserInfo(name, "thandi", null, null, phone, null, FSharpOption<string>.Some("12"), address, login);
        }

        static FSharpList<T> List<T>(params T[] items) => ListModule.OfArray(items);

        [Fact]
        public void UserInfo_gives_full_name_and_mobile_or_their_placeholders()
        {
            var scout = User.NewScout(new ScoutUser(UserId.create(Guid.NewGuid()), FSharpList<RouteId.T>.Empty, FSharpList<SurveyId.T>.Empty, Info("Thandi", "0821234567")));
            Assert.Equal("Thandi Dlamini", scout.GetUserInfo.GetFullName);
            Assert.Equal("0821234567", scout.GetUserInfo.GetMobile);
            var unnamed = Info(null, null);
            // With no name or phone the getters give the placeholders "--" and "---".
            Assert.Equal("--", unnamed.GetFullName);
            Assert.Equal("---", unnamed.GetMobile);
        }

        [Fact]
        public void A_scout_user_round_trips_through_Newtonsoft_JSON_equal()
        {
            var scout = User.NewScout(new ScoutUser(UserId.create(Guid.NewGuid()),
                List(RouteId.T.NewRouteId(Guid.NewGuid()), RouteId.T.NewRouteId(Guid.NewGuid())),
                List(SurveyId.T.NewSurveyId(Guid.NewGuid())), Info("Thandi", "0821234567")));

            var back = JsonConvert.DeserializeObject<User>(JsonConvert.SerializeObject(scout));

            Assert.True(back.IsScout);
            Assert.Equal(scout, back);
            // Equality, hash code and CompareTo must all agree after deserialization.
            Assert.Equal(scout.GetHashCode(), back.GetHashCode());
            Assert.Equal(0, scout.CompareTo(back));
            // This user has the same id but empty route and survey lists, and it must not be
            // equal. So equality compares every field, not the id alone.
            var other = User.NewScout(new ScoutUser(scout.GetId, FSharpList<RouteId.T>.Empty, FSharpList<SurveyId.T>.Empty, Info("Thandi", "0821234567")));
            Assert.NotEqual(scout, other);
        }
    }
}
