using System;
using System.Collections;
using Microsoft.FSharp.Core;

// Jalveren.Core.Mobile builds its own records and unions on these bases.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Jalveren.Core.Mobile")]

namespace Jalveren.Core
{
    /// <summary>
    /// The equality, hashing and ordering F# gives every record and union, for the records and
    /// unions of Jalveren.Core (StructuralRecord and StructuralUnion build on it): F# generic comparison over the values
    /// Fields lists, in declaration order (a union's tag first), so None sorts before Some and
    /// strings compare ordinally. A type whose App.Logging comparer orders or hashes it overrides
    /// the matching members. The subclass carries the F# record or union attributes.
    /// </summary>
    [Serializable]
    public abstract class StructuralValue<TSelf> : IEquatable<TSelf>, IStructuralEquatable, IComparable<TSelf>, IComparable, IStructuralComparable
        where TSelf : StructuralValue<TSelf>
    {
        internal abstract object[] Fields();

        public virtual int CompareTo(TSelf obj)
        {
            return CompareTo(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            // Another type throws InvalidCastException, as F# records do.
            return CompareTo((TSelf)obj);
        }

        public virtual int CompareTo(object obj, IComparer comp)
        {
            TSelf other = (TSelf)obj;
            return other == null ? 1 : LanguagePrimitives.GenericComparisonWithComparer(comp, Fields(), other.Fields());
        }

        public virtual int GetHashCode(IEqualityComparer comp)
        {
            return LanguagePrimitives.GenericHashWithComparer(comp, Fields());
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public virtual bool Equals(object obj, IEqualityComparer comp)
        {
            TSelf other = obj as TSelf;
            return other != null && LanguagePrimitives.GenericEqualityWithComparer(comp, Fields(), other.Fields());
        }

        public virtual bool Equals(TSelf obj)
        {
            return Equals(obj, LanguagePrimitives.GenericEqualityERComparer);
        }

        public sealed override bool Equals(object obj)
        {
            return Equals(obj as TSelf);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TSelf, string>>(
                new PrintfFormat<FSharpFunc<TSelf, string>, Unit, string, string, TSelf>("%+A")).Invoke((TSelf)this);
        }
    }
}
