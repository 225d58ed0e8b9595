/*
 * Defines four row types for a SQLite table mapping, plus a shared hash helper, each holding an
 * auto-increment integer key and a set of string columns that end with Serialized. Each class
 * implements value equality, hashing and ordering over every field, the key included, so two rows
 * with the same text but different IDs are different values. Ordering compares fields in
 * declaration order, while hashing folds them in reverse and ends with ID, both through
 * RecordHash. Every comparer argument of the structural interfaces is ignored, and ToString
 * delegates to FSharp.Core's %+A formatter.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Jalveren.Core.Mobile.Repository{

    /// <summary>
    /// Shared by all four row types so their hash codes are built the same way from the same field
    /// sequence.
    /// </summary>
    internal static class RecordHash {
        /// <summary>
        /// Mixes a field value into the running hash by adding the value, a left shift by 6 and an
        /// arithmetic right shift by 2 of the running hash, then a fixed constant; for example
        /// Combine(0, 5) gives -1640531527 + 5 = -1640531522, and larger inputs can overflow int
        /// and wrap.
        /// </summary>
        internal static int Combine(int hash, int value) {
            return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
        }

        /// <summary>
        /// Null maps to 0, so a null string column adds nothing beyond the constant in Combine; for
        /// example a first step on a null field gives Combine(0, 0) = -1640531527.
        /// </summary>
        internal static int Of(string value) {
            return value == null ? 0 : value.GetHashCode();
        }
    }

    /// <summary>
    /// Row type with an integer key, an entity id, a name and a serialized text column; all members
    /// are mutable, so an instance used as a dictionary key or set member must not be changed while
    /// stored there.
    /// </summary>
    [System.Serializable]
    public sealed class CustomerDb : System.IEquatable<CustomerDb>, IStructuralEquatable, System.IComparable<CustomerDb>, System.IComparable, IStructuralComparable {
        /// <summary>
        /// Fields are internal, so code in the same assembly can bypass the properties; the
        /// equality, hashing and ordering members read these fields directly.
        /// </summary>
        internal int _ID ;
        internal string _EntityId ;
        internal string _Name;
        internal string _Serialized ;


        /// <summary>
        /// The table key, which the SQLite attributes ask the database to generate; since it takes
        /// part in equality, hashing and ordering, an instance whose ID is assigned or changed
        /// compares and hashes differently afterwards.
        /// </summary>
        [SQLite.AutoIncrement]
        [SQLite.PrimaryKey]
        public int ID { 
            get{ return this._ID; }
            set{this._ID = value;}
        }

        public string EntityId { 
            get{ return this._EntityId; }
            set{ this._EntityId = value;}
        }
        
        public string Name { 
            get{ return this._Name; }
            set{ this._Name = value;}
        }

        public string Serialized { 
            get{ return this._Serialized; }
            set{ this._Serialized = value;}
        }


        /// <summary>
        /// Arguments are stored as given, including nulls; no column is validated.
        /// </summary>
        public CustomerDb(int iD, string entityId, string name, string serialized) {
            this._ID = iD;
            this._EntityId = entityId;
            this._Name = name;
            this._Serialized = serialized;
        }

        /// <summary>
        /// Leaves ID at 0 and every string null, and gives the mapping library a way to create an
        /// instance and fill it through the setters.
        /// </summary>
        public CustomerDb() {
        }

        /// <summary>
        /// Formats with FSharp.Core's %+A specifier applied to this instance instead of building
        /// the text by hand.
        /// </summary>
        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CustomerDb, string>, Unit, string, string, CustomerDb>("%+A")).Invoke(this);
        }

        /// <summary>
        /// The comparer is not used; the result comes only from this instance's fields, which keeps
        /// it in step with Equals(CustomerDb).
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            int hash = 0;
            // Fields are folded last-declared first, so Serialized is mixed in first and ID last;
            // reordering these calls changes every hash value.
            hash = RecordHash.Combine(hash, RecordHash.Of(this._Serialized));
            hash = RecordHash.Combine(hash, RecordHash.Of(this._Name));
            hash = RecordHash.Combine(hash, RecordHash.Of(this._EntityId));
            hash = RecordHash.Combine(hash, this._ID);
            return hash;
        }

        /// <summary>
        /// Goes through the structural overload so both hash paths return the same value.
        /// </summary>
        public override int GetHashCode() {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Null or an object of another type fails the as cast and yields false rather than
        /// throwing.
        /// </summary>
        public override bool Equals(object obj) {
            CustomerDb other = obj as CustomerDb;
            if (other != null) {
                return this.Equals(other);
            }
            return false;
        }

        /// <summary>
        /// The comparer is ignored; this behaves like Equals(object) except it skips the explicit
        /// null check, which Equals(CustomerDb) repeats anyway.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
            return this.Equals(obj as CustomerDb);
        }

        /// <summary>
        /// Orders by ID, then EntityId, Name and Serialized, stopping at the first field that
        /// differs; a null argument sorts before this instance, so the result is 1.
        /// </summary>
        public int CompareTo(CustomerDb obj) {
            if (obj == null) {
                return 1;
            }
            // For IDs 3 and 5 this gives a negative value and returns at once, so the string
            // columns only matter for rows with equal IDs.
            int result = this._ID.CompareTo(obj._ID);
            if (result != 0) {
                return result;
            }
            // CompareOrdinal compares raw character codes, not culture rules, and treats null as
            // less than any string and two nulls as equal, which matches string.Equals in Equals
            // so zero here means the rows are equal.
            result = string.CompareOrdinal(this._EntityId, obj._EntityId);
            if (result != 0) {
                return result;
            }
            result = string.CompareOrdinal(this._Name, obj._Name);
            if (result != 0) {
                return result;
            }
            return string.CompareOrdinal(this._Serialized, obj._Serialized);
        }
        
        /// <summary>
        /// A non-null argument of another type makes the cast throw InvalidCastException; a null
        /// argument becomes a null CustomerDb and returns 1.
        /// </summary>
        public int CompareTo(object obj) {
            return this.CompareTo((CustomerDb) obj);
        }

        /// <summary>
        /// The comparer is ignored and ordering is the same as CompareTo(CustomerDb).
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            return this.CompareTo((CustomerDb) obj);
        }


        /// <summary>
        /// Field-by-field ordinal equality with the same field set used by GetHashCode, so equal
        /// rows always share a hash code.
        /// </summary>
        public bool Equals(CustomerDb obj) {
            if (obj == null) {
                return false;
            }
            // The static string.Equals accepts nulls, so two null columns count as equal and a
            // null against a non-null string counts as different.
            return this._ID == obj._ID
                && string.Equals(this._EntityId, obj._EntityId)
                && string.Equals(this._Name, obj._Name)
                && string.Equals(this._Serialized, obj._Serialized);
        }

    }

    /// <summary>
    /// Same pattern as CustomerDb with an extra CustomerId column placed between EntityId and Name
    /// in equality, hashing and ordering.
    /// </summary>
    [System.Serializable]
    public sealed class ClientDb : System.IEquatable<ClientDb>, IStructuralEquatable, System.IComparable<ClientDb>, System.IComparable, IStructuralComparable {
        internal int _ID ;
        internal string _EntityId;
        internal string _CustomerId ;
        internal string _Name ;
        internal string _Serialized ;


        [SQLite.AutoIncrement]
        [SQLite.PrimaryKey]
        public int ID { 
            get{ return this._ID; }
            set{this._ID = value;}
        }

        public string EntityId { 
            get{ return this._EntityId; }
            set{ this._EntityId = value;}
        }

        public string CustomerId { 
            get{ return this._CustomerId; }
            set{ this._CustomerId = value;}
        }
        
        public string Name { 
            get{ return this._Name; }
            set{ this._Name = value;}
        }

        public string Serialized { 
            get{ return this._Serialized; }
            set{ this._Serialized = value;}
        }


        /// <summary>
        /// All four string parameters have the same type, so a call that swaps, for example,
        /// customerId and name compiles but stores them in the wrong columns.
        /// </summary>
        public ClientDb(int iD, string entityId, string customerId, string name, string serialized) {
            this._ID = iD;
            this._EntityId = entityId;
            this._CustomerId = customerId;
            this._Name = name;
            this._Serialized = serialized;
        }

        public ClientDb() {
        }

        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ClientDb, string>, Unit, string, string, ClientDb>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Hash order is Serialized, Name, CustomerId, EntityId, then ID, the reverse of the field
        /// declarations.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            int hash = 0;
            hash = RecordHash.Combine(hash, RecordHash.Of(this._Serialized));
            hash = RecordHash.Combine(hash, RecordHash.Of(this._Name));
            hash = RecordHash.Combine(hash, RecordHash.Of(this._CustomerId));
            hash = RecordHash.Combine(hash, RecordHash.Of(this._EntityId));
            hash = RecordHash.Combine(hash, this._ID);
            return hash;
        }

        public override int GetHashCode() {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public override bool Equals(object obj) {
            ClientDb other = obj as ClientDb;
            if (other != null) {
                return this.Equals(other);
            }
            return false;
        }

        public bool Equals(object obj, IEqualityComparer comp) {
            return this.Equals(obj as ClientDb);
        }

        /// <summary>
        /// Ties on ID and EntityId fall through to CustomerId, so rows of one entity under
        /// different customers order by that id before Name.
        /// </summary>
        public int CompareTo(ClientDb obj) {
            if (obj == null) {
                return 1;
            }
            int result = this._ID.CompareTo(obj._ID);
            if (result != 0) {
                return result;
            }
            result = string.CompareOrdinal(this._EntityId, obj._EntityId);
            if (result != 0) {
                return result;
            }
            // Ordinal comparison, so "B" sorts before "a" because uppercase letters have lower
            // character codes.
            result = string.CompareOrdinal(this._CustomerId, obj._CustomerId);
            if (result != 0) {
                return result;
            }
            result = string.CompareOrdinal(this._Name, obj._Name);
            if (result != 0) {
                return result;
            }
            return string.CompareOrdinal(this._Serialized, obj._Serialized);
        }
        
        /// <summary>
        /// Throws InvalidCastException for other non-null types; null returns 1 through the typed
        /// overload.
        /// </summary>
        public int CompareTo(object obj) {
            return this.CompareTo((ClientDb) obj);
        }

        public int CompareTo(object obj, IComparer comp) {
            return this.CompareTo((ClientDb) obj);
        }



        /// <summary>
        /// Compares all five fields; changing this set means changing GetHashCode and CompareTo too
        /// or equal rows could hash or order differently.
        /// </summary>
        public bool Equals(ClientDb obj) {
            if (obj == null) {
                return false;
            }
            return this._ID == obj._ID
                && string.Equals(this._EntityId, obj._EntityId)
                && string.Equals(this._CustomerId, obj._CustomerId)
                && string.Equals(this._Name, obj._Name)
                && string.Equals(this._Serialized, obj._Serialized);
        }

    }

    /// <summary>
    /// Row type with client, structure and parent location ids alongside the usual key, entity id,
    /// name and serialized text; all seven fields take part in equality, hashing and ordering.
    /// </summary>
    [System.Serializable]
    public sealed class LocationDb : System.IEquatable<LocationDb>, IStructuralEquatable, System.IComparable<LocationDb>, System.IComparable, IStructuralComparable {
        internal int _ID;
        internal string _EntityId;
        internal string _ClientId;
        internal string _LocationStructureId;
        internal string _ParentLocationEntityId;
        internal string _Name;
        internal string _Serialized ;


        [SQLite.AutoIncrement]
        [SQLite.PrimaryKey]
        public int ID { 
            get{ return this._ID; }
            set{this._ID = value;}
        }

        public string EntityId { 
            get{ return this._EntityId; }
            set{ this._EntityId = value;}
        }

        public string ClientId { 
            get{ return this._ClientId; }
            set{ this._ClientId = value;}
        }

        public string LocationStructureId { 
            get{ return this._LocationStructureId; }
            set{ this._LocationStructureId = value;}
        }

        public string ParentLocationEntityId { 
            get{ return this._ParentLocationEntityId; }
            set{ this._ParentLocationEntityId = value;}
        }
        
        public string Name { 
            get{ return this._Name; }
            set{ this._Name = value;}
        }

        public string Serialized { 
            get{ return this._Serialized; }
            set{ this._Serialized = value;}
        }


        /// <summary>
        /// Parameters follow field order; six of them are strings, so the compiler cannot catch
        /// arguments passed in the wrong position.
        /// </summary>
        public LocationDb(int iD, string entityId, string clientId, string locationStructureId, string parentLocationEntityId, string name, string serialized) {
            this._ID = iD;
            this._EntityId = entityId;
            this._ClientId = clientId;
            this._LocationStructureId = locationStructureId;
            this._ParentLocationEntityId = parentLocationEntityId;
            this._Name = name;
            this._Serialized = serialized;
        }

        public LocationDb() {
        }

        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<LocationDb, string>, Unit, string, string, LocationDb>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Folds seven values from Serialized back to ID; reordering these calls changes every hash
        /// value.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            int hash = 0;
            hash = RecordHash.Combine(hash, RecordHash.Of(this._Serialized));
            hash = RecordHash.Combine(hash, RecordHash.Of(this._Name));
            hash = RecordHash.Combine(hash, RecordHash.Of(this._ParentLocationEntityId));
            hash = RecordHash.Combine(hash, RecordHash.Of(this._LocationStructureId));
            hash = RecordHash.Combine(hash, RecordHash.Of(this._ClientId));
            hash = RecordHash.Combine(hash, RecordHash.Of(this._EntityId));
            hash = RecordHash.Combine(hash, this._ID);
            return hash;
        }

        public override int GetHashCode() {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public override bool Equals(object obj) {
            LocationDb other = obj as LocationDb;
            if (other != null) {
                return this.Equals(other);
            }
            return false;
        }

        public bool Equals(object obj, IEqualityComparer comp) {
            return this.Equals(obj as LocationDb);
        }

        /// <summary>
        /// Sort order is ID, EntityId, ClientId, LocationStructureId, ParentLocationEntityId, Name,
        /// Serialized, with null strings sorting first in each column.
        /// </summary>
        public int CompareTo(LocationDb obj) {
            if (obj == null) {
                return 1;
            }
            int result = this._ID.CompareTo(obj._ID);
            if (result != 0) {
                return result;
            }
            result = string.CompareOrdinal(this._EntityId, obj._EntityId);
            if (result != 0) {
                return result;
            }
            result = string.CompareOrdinal(this._ClientId, obj._ClientId);
            if (result != 0) {
                return result;
            }
            result = string.CompareOrdinal(this._LocationStructureId, obj._LocationStructureId);
            if (result != 0) {
                return result;
            }
            // A null ParentLocationEntityId sorts before any non-null one when every earlier field
            // is tied.
            result = string.CompareOrdinal(this._ParentLocationEntityId, obj._ParentLocationEntityId);
            if (result != 0) {
                return result;
            }
            result = string.CompareOrdinal(this._Name, obj._Name);
            if (result != 0) {
                return result;
            }
            return string.CompareOrdinal(this._Serialized, obj._Serialized);
        }
        
        public int CompareTo(object obj) {
            // Throws InvalidCastException for other non-null types; null returns 1 through the
            // typed overload.
            return this.CompareTo((LocationDb) obj);
        }

        public int CompareTo(object obj, IComparer comp) {
            return this.CompareTo((LocationDb) obj);
        }


        /// <summary>
        /// Returns false for null; otherwise all seven fields must match exactly, with nulls
        /// matching only nulls.
        /// </summary>
        public bool Equals(LocationDb obj) {
            if (obj == null) {
                return false;
            }
            return this._ID == obj._ID
                && string.Equals(this._EntityId, obj._EntityId)
                && string.Equals(this._ClientId, obj._ClientId)
                && string.Equals(this._LocationStructureId, obj._LocationStructureId)
                && string.Equals(this._ParentLocationEntityId, obj._ParentLocationEntityId)
                && string.Equals(this._Name, obj._Name)
                && string.Equals(this._Serialized, obj._Serialized);
        }

    }

    /// <summary>
    /// Row type for user records with contact, location and type columns beside the key and
    /// serialized text; it has the widest field set, and all ten fields take part in equality,
    /// hashing and ordering.
    /// </summary>
    [System.Serializable]
    public sealed class UserDb : System.IEquatable<UserDb>, IStructuralEquatable, System.IComparable<UserDb>, System.IComparable, IStructuralComparable {
        internal int _ID;
        internal string _EntityId;
        internal string _ClientId;
        internal string _Fullname;
        internal string _Username;
        internal string _Mobile;
        internal string _Email;
        internal string _LocationId;
        internal string _UserType;
        internal string _Serialized ;


        [SQLite.AutoIncrement]
        [SQLite.PrimaryKey]
        public int ID { 
            get{ return this._ID; }
            set{this._ID = value;}
        }

        public string EntityId { 
            get{ return this._EntityId; }
            set{ this._EntityId = value;}
        }

        public string ClientId { 
            get{ return this._ClientId; }
            set{ this._ClientId = value;}
        }

        public string Fullname { 
            get{ return this._Fullname; }
            set{ this._Fullname = value;}
        }

        public string Username { 
            get{ return this._Username; }
            set{ this._Username = value;}
        }
        
        public string Mobile { 
            get{ return this._Mobile; }
            set{ this._Mobile = value;}
        }
        
        public string Email { 
            get{ return this._Email; }
            set{ this._Email = value;}
        }
        
        public string LocationId { 
            get{ return this._LocationId; }
            set{ this._LocationId = value;}
        }

        public string UserType { 
            get{ return this._UserType; }
            set{ this._UserType = value;}
        }

        public string Serialized { 
            get{ return this._Serialized; }
            set{ this._Serialized = value;}
        }


        /// <summary>
        /// Eight of the nine string parameters sit between iD and serialized in declaration order;
        /// arguments in the wrong positions still compile.
        /// </summary>
        public UserDb(int iD, string entityId, string clientId, string fullname, string username, string mobile, string email, string locationId, string userType, string serialized) {
            this._ID = iD;
            this._EntityId = entityId;
            this._ClientId = clientId;
            this._Fullname = fullname;
            this._Username = username;
            this._Mobile = mobile;
            this._Email = email;
            this._LocationId = locationId;
            this._UserType = userType;
            this._Serialized = serialized;
        }

        public UserDb() {
        }

        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<UserDb, string>, Unit, string, string, UserDb>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Ten Combine steps, reverse of declaration order with ID folded in last.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            int hash = 0;
            hash = RecordHash.Combine(hash, RecordHash.Of(this._Serialized));
            hash = RecordHash.Combine(hash, RecordHash.Of(this._UserType));
            hash = RecordHash.Combine(hash, RecordHash.Of(this._LocationId));
            hash = RecordHash.Combine(hash, RecordHash.Of(this._Email));
            hash = RecordHash.Combine(hash, RecordHash.Of(this._Mobile));
            hash = RecordHash.Combine(hash, RecordHash.Of(this._Username));
            hash = RecordHash.Combine(hash, RecordHash.Of(this._Fullname));
            hash = RecordHash.Combine(hash, RecordHash.Of(this._ClientId));
            hash = RecordHash.Combine(hash, RecordHash.Of(this._EntityId));
            hash = RecordHash.Combine(hash, this._ID);
            return hash;
        }

        public override int GetHashCode() {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public override bool Equals(object obj) {
            UserDb other = obj as UserDb;
            if (other != null) {
                return this.Equals(other);
            }
            return false;
        }

        public bool Equals(object obj, IEqualityComparer comp) {
            return this.Equals(obj as UserDb);
        }

        /// <summary>
        /// Ties are broken field by field in declaration order from EntityId through UserType and
        /// then Serialized, so two users with the same ID and entity id are ordered by ClientId,
        /// then Fullname, and so on.
        /// </summary>
        public int CompareTo(UserDb obj) {
            if (obj == null) {
                return 1;
            }
            int result = this._ID.CompareTo(obj._ID);
            if (result != 0) {
                return result;
            }
            result = string.CompareOrdinal(this._EntityId, obj._EntityId);
            if (result != 0) {
                return result;
            }
            result = string.CompareOrdinal(this._ClientId, obj._ClientId);
            if (result != 0) {
                return result;
            }
            result = string.CompareOrdinal(this._Fullname, obj._Fullname);
            if (result != 0) {
                return result;
            }
            result = string.CompareOrdinal(this._Username, obj._Username);
            if (result != 0) {
                return result;
            }
            result = string.CompareOrdinal(this._Mobile, obj._Mobile);
            if (result != 0) {
                return result;
            }
            result = string.CompareOrdinal(this._Email, obj._Email);
            if (result != 0) {
                return result;
            }
            result = string.CompareOrdinal(this._LocationId, obj._LocationId);
            if (result != 0) {
                return result;
            }
            result = string.CompareOrdinal(this._UserType, obj._UserType);
            if (result != 0) {
                return result;
            }
            return string.CompareOrdinal(this._Serialized, obj._Serialized);
        }
        
        /// <summary>
        /// Throws InvalidCastException for other non-null types; null returns 1 through the typed
        /// overload.
        /// </summary>
        public int CompareTo(object obj) {
            return this.CompareTo((UserDb) obj);
        }

        public int CompareTo(object obj, IComparer comp) {
            return this.CompareTo((UserDb) obj);
        }


        /// <summary>
        /// Exact ordinal match on all ten fields; case differences in Username or Email make rows
        /// unequal.
        /// </summary>
        public bool Equals(UserDb obj) {
            if (obj == null) {
                return false;
            }
            return this._ID == obj._ID
                && string.Equals(this._EntityId, obj._EntityId)
                && string.Equals(this._ClientId, obj._ClientId)
                && string.Equals(this._Fullname, obj._Fullname)
                && string.Equals(this._Username, obj._Username)
                && string.Equals(this._Mobile, obj._Mobile)
                && string.Equals(this._Email, obj._Email)
                && string.Equals(this._LocationId, obj._LocationId)
                && string.Equals(this._UserType, obj._UserType)
                && string.Equals(this._Serialized, obj._Serialized);
        }

    }

}
