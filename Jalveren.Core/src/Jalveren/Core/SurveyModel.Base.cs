using System;

namespace Jalveren.Core
{
    /// <summary>
    /// A survey-model record: its fields, in declaration order, are what StructuralValue compares,
    /// hashes and equates. The subclass carries the RecordType attribute, the fields, the
    /// properties and the constructor.
    /// </summary>
    [Serializable]
    public abstract class StructuralRecord<TSelf> : StructuralValue<TSelf> where TSelf : StructuralRecord<TSelf>
    {
        internal abstract object[] FieldValues { get; }

        internal override object[] Fields()
        {
            return FieldValues;
        }

        /// <summary>
        /// The first fields, for a record whose App.Logging comparer takes over after them.
        /// </summary>
        internal object[] Leading(int count)
        {
            object[] leading = new object[count];
            Array.Copy(FieldValues, leading, count);
            return leading;
        }
    }

    /// <summary>
    /// A survey-model union: the case number (_tag, read through Tag) decides first, then the
    /// case's fields. Nullary cases are shared instances with no fields; a case with fields is a
    /// nested subclass that lists them in CaseFields.
    /// </summary>
    [Serializable]
    public abstract class StructuralUnion<TSelf> : StructuralValue<TSelf> where TSelf : StructuralUnion<TSelf>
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

        internal override object[] Fields()
        {
            object[] caseFields = CaseFields;
            object[] fields = new object[caseFields.Length + 1];
            fields[0] = _tag;
            caseFields.CopyTo(fields, 1);
            return fields;
        }
    }
}
