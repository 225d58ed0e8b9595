/*
 * An immutable generic record that pairs a wrapped value with an integer ID, a string entity ID
 * and a LocalEntityType, and gives it structural equality, hashing and ordering over those four
 * fields. Fields are set once in the constructor, and UpdateEntity builds a new instance instead
 * of changing one in place. Typed and object Equals and both GetHashCode overloads check the same
 * four fields, so equal instances hash alike. Ordering is handed to
 * LocalEntityComparison.ByFields.
 */
namespace Jalveren.Core.Mobile.Repository
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.FSharp.Core;
    
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class LocalEntity<a> : IEquatable<LocalEntity<a>>, IStructuralEquatable, IComparable<LocalEntity<a>>, IComparable, IStructuralComparable{
        #region Fields
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Int32 id;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal String entityId;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal a entity;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LocalEntityType entityType;
        #endregion
        
        #region Properties
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Int32 ID {
            get {
                return this.id;
            }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public String EntityId {
            get {
                return this.entityId;
            }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public a Entity {
            get {
                return this.entity;
            }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public LocalEntityType EntityType {
            get {
                return this.entityType;
            }
        }
        #endregion
        
        #region Constructors

        /// <summary>
        /// Stores the arguments as given, with no checks, so a null entity ID or entity is accepted
        /// and handled later by equality and hashing.
        /// </summary>
        public LocalEntity(Int32 iD, String entityId, a entity, LocalEntityType entityType) {
            this.id = iD;
            this.entityId = entityId;
            this.entity = entity;
            this.entityType = entityType;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Uses the F# "%+A" structured format, which prints the record with its field names and
        /// values.
        /// </summary>
        public override String ToString() {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<LocalEntity<a>, String>, Unit, String, String, LocalEntity<a>>("%+A")).Invoke(this);
        }
        
        /// <summary>
        /// Treats null as less than any instance and two nulls as equal, and passes two non-null
        /// instances to LocalEntityComparison.ByFields.
        /// </summary>
        public Int32 CompareTo(LocalEntity<a> obj) {
            if (this != null) {
                if (obj != null) {
                    return LocalEntityComparison.ByFields.Compare(this, obj, null);
                }else {
                    return 1;
                }
            }else {
                if (obj != null) {
                    return -1;
                }else {
                    return 0;
                }
            }
        }
        
        /// <summary>
        /// The cast throws InvalidCastException when the object is not a LocalEntity of the same
        /// type argument.
        /// </summary>
        public Int32 CompareTo(Object obj) {
            return this.CompareTo((LocalEntity<a>)obj);
        }
        
        /// <summary>
        /// Like the typed overload but threads the caller's comparer into ByFields.CompareWith, so
        /// the comparer decides how the wrapped entity is ordered.
        /// </summary>
        public Int32 CompareTo(Object obj, IComparer comp) {
            LocalEntity<a> tupledArg = (LocalEntity<a>)obj;
            if (this != null) {
                return LocalEntityComparison.ByFields.CompareWith(comp, this, obj, tupledArg, null);
            } else {
                if (tupledArg != null) {
                    return -1;
                }else {
                    return 0;
                }
            }
        }
        
        /// <summary>
        /// Mixes the fields in the order entityType, entity, entityId, id, and the order changes
        /// the result, so it must stay in step with Equals if fields are added.
        /// </summary>
        public Int32 GetHashCode(IEqualityComparer comp) {
            if (this != null) {
                Int32 tmp = 0;
                // Each step computes constant + (field hash + (tmp << 6) + (tmp >> 2)), so with
                // tmp at 0 this first step gives just the constant plus the enum's integer value.
                tmp = -1640531527 + ((Int32)this.entityType + ((tmp << 6) + (tmp >> 2)));
                Int32 arg20_ = -1640531527;
                a arg10_ = this.entity;
                tmp = arg20_ + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, arg10_) + ((tmp << 6) + (tmp >> 2)));
                Int32 arg30_ = -1640531527;
                String arg00_ = this.entityId;
                // A null entity ID adds 0 here instead of throwing.
                tmp = arg30_ + ((((Object)arg00_ != null) ? arg00_.GetHashCode() : 0) + ((tmp << 6) + (tmp >> 2)));
                // The ID goes in as its own integer value, with no separate hash call.
                return -1640531527 + (this.id + ((tmp << 6) + (tmp >> 2)));
            }else {
                return 0;
            }
        }
        
        /// <summary>
        /// Uses F#'s default generic equality comparer so the result matches the typed Equals.
        /// </summary>
        public sealed override Int32 GetHashCode() {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        
        /// <summary>
        /// Checks the fields from cheapest to most costly, ID, then entity ID, then entity, then
        /// type, and stops at the first mismatch. A non-LocalEntity argument gives false.
        /// </summary>
        public Boolean Equals(Object obj, IEqualityComparer comp) {
            if (this != null) {
                LocalEntity<a> other = obj as LocalEntity<a>;
                if (other != null) {
                    if (this.id == other.id) {
                        // The static String.Equals is null-safe, so two null entity IDs count as
                        // equal.
                        if (String.Equals(this.entityId, other.entityId)) {
                            a arg10_ = this.entity;
                            a arg00_ = other.entity;
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, arg10_, arg00_)) {
                                return this.entityType == other.entityType;
                            }else {
                                return false;
                            }
                        }else {
                            return false;
                        }
                    }else {
                        return false;
                    }
                }else {
                    return false;
                }
            }else {
                return obj == null;
            }
        }

        /// <summary>
        /// Keeps the ID, entity ID and type and swaps only the wrapped value, so the result equals
        /// the original only if the new entity equals the old one.
        /// </summary>
        public LocalEntity<a> UpdateEntity(a entity) {
            return new LocalEntity<a>(this.id, this.entityId, entity, this.entityType);
        }
        #endregion

        #region Equality
        /// <summary>
        /// Same field order as the comparer overload, but the entity is compared with the ER
        /// generic equality intrinsic instead of a caller-supplied comparer.
        /// </summary>
        public Boolean Equals(LocalEntity<a> obj) {
            if (this != null) {
                if (obj != null) {
                    if (this.id == obj.id) {
                        if (String.Equals(this.entityId, obj.entityId)) {
                            a arg10_ = this.entity;
                            a arg00_ = obj.entity;
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(arg10_, arg00_)) {
                                return this.entityType == obj.entityType;
                            }else {
                                return false;
                            }
                        }else {
                            return false;
                        }
                    }else {
                        return false;
                    }
                }else {
                    return false;
                }
            }else {
                return obj == null;
            }
        }
        
        /// <summary>
        /// Any argument that is not a LocalEntity of the same type argument, including null, gives
        /// false.
        /// </summary>
        public sealed override Boolean Equals(Object obj) {
            LocalEntity<a> tupledArg = obj as LocalEntity<a>;
            if (tupledArg != null) {
                return this.Equals(tupledArg);
            }else {
                return false;
            }
        }
        #endregion
    }
}
