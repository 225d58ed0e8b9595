using System;
using System.Collections;
using System.Diagnostics;
using App.Logging;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class UserInfo : IEquatable<UserInfo>, IStructuralEquatable, IComparable<UserInfo>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<PersonalName.T> personalName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string username;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<EmailAddress.T> email;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<PhoneNumber.T> homePhone;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<PhoneNumber.T> mobile;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<PhoneNumber.T> workPhone;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<string> workPhoneExt;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<PostalAddress.T> address;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LoginMethod login;

        public UserInfo(FSharpOption<PersonalName.T> fullName, string username, FSharpOption<EmailAddress.T> email, FSharpOption<PhoneNumber.T> homePhone, FSharpOption<PhoneNumber.T> mobile, FSharpOption<PhoneNumber.T> workPhone, FSharpOption<string> workPhoneExt, FSharpOption<PostalAddress.T> address, LoginMethod login)
        {
            personalName = fullName;
            this.username = username;
            this.email = email;
            this.homePhone = homePhone;
            this.mobile = mobile;
            this.workPhone = workPhone;
            this.workPhoneExt = workPhoneExt;
            this.address = address;
            this.login = login;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpOption<PersonalName.T> FullName { get { return personalName; } }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Username { get { return username; } }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpOption<EmailAddress.T> Email { get { return email; } }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpOption<PhoneNumber.T> HomePhone { get { return homePhone; } }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpOption<PhoneNumber.T> Mobile { get { return mobile; } }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FSharpOption<PhoneNumber.T> WorkPhone { get { return workPhone; } }

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public FSharpOption<string> WorkPhoneExt { get { return workPhoneExt; } }

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public FSharpOption<PostalAddress.T> Address { get { return address; } }

        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public LoginMethod Login { get { return login; } }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<UserInfo, string>>(
                new PrintfFormat<FSharpFunc<UserInfo, string>, Unit, string, string, UserInfo>("%+A")).Invoke(this);
        }

        public int CompareTo(UserInfo obj)
        {
            return UserComparers.CompareUserInfoOrdered(this, obj, null);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((UserInfo)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            UserInfo other = (UserInfo)obj;
            return UserComparers.CompareUserInfoOrderedWith(comp, this, obj, other, null);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            return UserComparers.HashUserInfo(comp, this, null);
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            UserInfo other = obj as UserInfo;
            if (other != null)
            {
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, personalName, other.personalName))
                {
                    return UserComparers.UserInfoEqual(this, other, comp, null);
                }
                return false;
            }
            return false;
        }

        public string GetFullName
        {
            get
            {
                FSharpOption<PersonalName.T> name = personalName;
                if (name == null)
                {
                    return "--";
                }
                return PersonalName.fullNameRaw(name.Value);
            }
        }

        public string GetMobile
        {
            get
            {
                FSharpOption<PhoneNumber.T> mob = mobile;
                if (mob == null)
                {
                    return "---";
                }
                return ((WrappedString.IWrappedString)mob.Value).Value;
            }
        }

        public bool Equals(UserInfo obj)
        {
            return UserComparers.UserInfoEquals(this, obj, null);
        }

        public override bool Equals(object obj)
        {
            UserInfo other = obj as UserInfo;
            if (other != null)
            {
                return Equals(other);
            }
            return false;
        }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class LoginMethod : IEquatable<LoginMethod>, IStructuralEquatable, IComparable<LoginMethod>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly LoginMethod _unique_NoLogin = new LoginMethod(0);

        [DebuggerNonUserCode]
        internal LoginMethod(int tag)
        {
            _tag = tag;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static LoginMethod NoLogin { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get { return _unique_NoLogin; } }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsNoLogin { get { return Tag == 0; } }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static LoginMethod NewUsernamePassword(string item1, string item2)
        {
            return new UsernamePassword(item1, item2);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsUsernamePassword { get { return Tag == 1; } }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static LoginMethod NewEmailPassword(EmailAddress.T item1, string item2)
        {
            return new EmailPassword(item1, item2);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsEmailPassword { get { return Tag == 2; } }

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static LoginMethod NewMobilePassword(PhoneNumber.T item1, string item2)
        {
            return new MobilePassword(item1, item2);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsMobilePassword { get { return Tag == 3; } }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag { get { return _tag; } }

        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LoginMethod, string>>(
                new PrintfFormat<FSharpFunc<LoginMethod, string>, Unit, string, string, LoginMethod>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LoginMethod, string>>(
                new PrintfFormat<FSharpFunc<LoginMethod, string>, Unit, string, string, LoginMethod>("%+A")).Invoke(this);
        }

        public int CompareTo(LoginMethod obj)
        {
            if (obj != null)
            {
                int thisTag = _tag;
                int otherTag = obj._tag;
                if (thisTag == otherTag)
                {
                    return UserComparers.CompareLoginMethods(this, obj, null);
                }
                return thisTag - otherTag;
            }
            return 1;
        }

        public int CompareTo(object obj)
        {
            return CompareTo((LoginMethod)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            LoginMethod other = (LoginMethod)obj;
            if (other != null)
            {
                int thisTag = _tag;
                int otherTag = other._tag;
                if (thisTag == otherTag)
                {
                    return UserComparers.CompareLoginMethodsWith(comp, this, other, null);
                }
                return thisTag - otherTag;
            }
            return 1;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            return UserComparers.HashLoginMethod(comp, this, null);
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            LoginMethod other = obj as LoginMethod;
            if (other != null)
            {
                return UserComparers.LoginMethodsEqual(this, other, comp, null);
            }
            return false;
        }

        public Tuple<string, string> LoginStr
        {
            get
            {
                switch (Tag)
                {
                    case 1:
                        return new Tuple<string, string>("Username", ((UsernamePassword)this).item1);
                    case 2:
                        return new Tuple<string, string>("Email", ((WrappedString.IWrappedString)((EmailPassword)this).item1).Value);
                    case 3:
                        return new Tuple<string, string>("Mobile", ((WrappedString.IWrappedString)((MobilePassword)this).item1).Value);
                    default:
                        return new Tuple<string, string>("NoLogin", "");
                }
            }
        }

        public bool Equals(LoginMethod obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (_tag != obj._tag)
            {
                return false;
            }
            switch (Tag)
            {
                case 1:
                    {
                        UsernamePassword thisLogin = (UsernamePassword)this;
                        UsernamePassword otherLogin = (UsernamePassword)obj;
                        return string.Equals(thisLogin.item1, otherLogin.item1) &&
                               string.Equals(thisLogin.item2, otherLogin.item2);
                    }
                case 2:
                    {
                        EmailPassword thisLogin = (EmailPassword)this;
                        EmailPassword otherLogin = (EmailPassword)obj;
                        return thisLogin.item1.Equals(otherLogin.item1) &&
                               string.Equals(thisLogin.item2, otherLogin.item2);
                    }
                case 3:
                    {
                        MobilePassword thisLogin = (MobilePassword)this;
                        MobilePassword otherLogin = (MobilePassword)obj;
                        return thisLogin.item1.Equals(otherLogin.item1) &&
                               string.Equals(thisLogin.item2, otherLogin.item2);
                    }
                default:
                    return true;
            }
        }

        public sealed override bool Equals(object obj)
        {
            LoginMethod other = obj as LoginMethod;
            if (other != null)
            {
                return Equals(other);
            }
            return false;
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(UsernamePasswordDebugView))]
        public class UsernamePassword : LoginMethod
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item2;

            [DebuggerNonUserCode]
            internal UsernamePassword(string item1, string item2) : base(1)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public string Item1 { get { return item1; } }

            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            public string Item2 { get { return item2; } }
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(EmailPasswordDebugView))]
        public class EmailPassword : LoginMethod
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly EmailAddress.T item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item2;

            [DebuggerNonUserCode]
            internal EmailPassword(EmailAddress.T item1, string item2) : base(2)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public EmailAddress.T Item1 { get { return item1; } }

            [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
            public string Item2 { get { return item2; } }
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(MobilePasswordDebugView))]
        public class MobilePassword : LoginMethod
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly PhoneNumber.T item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item2;

            [DebuggerNonUserCode]
            internal MobilePassword(PhoneNumber.T item1, string item2) : base(3)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public PhoneNumber.T Item1 { get { return item1; } }

            [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
            public string Item2 { get { return item2; } }
        }

        internal class UsernamePasswordDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal UsernamePassword _obj;

            [DebuggerNonUserCode]
            public UsernamePasswordDebugView(UsernamePassword obj)
            {
                _obj = obj;
            }

            public string Item1 { get { return _obj.item1; } }

            public string Item2 { get { return _obj.item2; } }
        }

        internal class EmailPasswordDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal EmailPassword _obj;

            [DebuggerNonUserCode]
            public EmailPasswordDebugView(EmailPassword obj)
            {
                _obj = obj;
            }

            public EmailAddress.T Item1 { get { return _obj.item1; } }

            public string Item2 { get { return _obj.item2; } }
        }

        internal class MobilePasswordDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal MobilePassword _obj;

            [DebuggerNonUserCode]
            public MobilePasswordDebugView(MobilePassword obj)
            {
                _obj = obj;
            }

            public PhoneNumber.T Item1 { get { return _obj.item1; } }

            public string Item2 { get { return _obj.item2; } }
        }
    }
}
