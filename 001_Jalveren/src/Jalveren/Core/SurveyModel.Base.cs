using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    /// <summary>
    /// Field-by-field comparison, hashing and equality over the values a record or union case
    /// lists, each value through F#'s generic comparer.
    /// </summary>
    internal static class StructuralFields
    {
        internal static int CompareFields(object[] left, object[] right, IComparer comp)
        {
            for (int i = 0; i < left.Length; i++)
            {
                int c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, left[i], right[i]);
                if (c != 0)
                {
                    return c;
                }
            }
            return 0;
        }

        internal static int HashFields(int seed, object[] values, IEqualityComparer comp)
        {
            int num = seed;
            for (int i = values.Length - 1; i >= 0; i--)
            {
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, values[i]) + ((num << 6) + (num >> 2)));
            }
            return num;
        }

        internal static bool FieldsEqual(object[] left, object[] right, IEqualityComparer comp)
        {
            for (int i = 0; i < left.Length; i++)
            {
                bool same = comp == null
                    ? LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(left[i], right[i])
                    : LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, left[i], right[i]);
                if (!same)
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// What F# generates for a record's equality, ordering and hashing, shared by the survey-model
    /// records: fields compare one at a time in declaration order (the first that differs decides),
    /// and the hash folds them in from the last to the first. The subclass carries the
    /// RecordType attribute, the fields, the properties and the constructor; it lists its field
    /// values here in declaration order.
    /// </summary>
    [Serializable]
    public abstract class StructuralRecord<TSelf> : IEquatable<TSelf>, IStructuralEquatable, IComparable<TSelf>, IComparable, IStructuralComparable where TSelf : StructuralRecord<TSelf>
    {
        internal abstract object[] FieldValues { get; }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TSelf, string>>(
                new PrintfFormat<FSharpFunc<TSelf, string>, Unit, string, string, TSelf>("%+A")).Invoke((TSelf)this);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // Another type throws InvalidCastException; null sorts below this instance.
            TSelf other = (TSelf)obj;
            return other == null ? 1 : StructuralFields.CompareFields(FieldValues, other.FieldValues, comp);
        }

        public int CompareTo(TSelf obj)
        {
            return CompareTo(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            return CompareTo(obj, LanguagePrimitives.GenericComparer);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            return StructuralFields.HashFields(0, FieldValues, comp);
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            TSelf other = obj as TSelf;
            return other != null && StructuralFields.FieldsEqual(FieldValues, other.FieldValues, comp);
        }

        public bool Equals(TSelf obj)
        {
            // ER equality, as F# gives the typed Equals: NaN equals NaN.
            return obj != null && StructuralFields.FieldsEqual(FieldValues, obj.FieldValues, null);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as TSelf);
        }
    }

    /// <summary>
    /// The same for the survey-model unions: the case number (_tag, read through Tag) decides
    /// first, then the case's fields. Nullary cases are shared instances with no fields; a case
    /// with fields is a nested subclass that lists them in CaseFields.
    /// </summary>
    [Serializable]
    public abstract class StructuralUnion<TSelf> : IEquatable<TSelf>, IStructuralEquatable, IComparable<TSelf>, IComparable, IStructuralComparable where TSelf : StructuralUnion<TSelf>
    {
        internal readonly int _tag;

        internal StructuralUnion(int _tag)
        {
            this._tag = _tag;
        }

        public int Tag
        {
            get { return _tag; }
        }

        internal virtual object[] CaseFields
        {
            get { return Array.Empty<object>(); }
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TSelf, string>>(
                new PrintfFormat<FSharpFunc<TSelf, string>, Unit, string, string, TSelf>("%+A")).Invoke((TSelf)this);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            TSelf other = (TSelf)obj;
            if (other == null)
            {
                return 1;
            }
            if (_tag != other._tag)
            {
                return _tag < other._tag ? -1 : 1;
            }
            return StructuralFields.CompareFields(CaseFields, other.CaseFields, comp);
        }

        public int CompareTo(TSelf obj)
        {
            return CompareTo(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            return CompareTo(obj, LanguagePrimitives.GenericComparer);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            object[] fields = CaseFields;
            return fields.Length == 0 ? _tag : StructuralFields.HashFields(_tag, fields, comp);
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            TSelf other = obj as TSelf;
            return other != null && _tag == other._tag && StructuralFields.FieldsEqual(CaseFields, other.CaseFields, comp);
        }

        public bool Equals(TSelf obj)
        {
            return obj != null && _tag == obj._tag && StructuralFields.FieldsEqual(CaseFields, obj.CaseFields, null);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as TSelf);
        }
    }
}
