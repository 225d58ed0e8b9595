/*
 * Defines a closed set of nine question display kinds as a union-style class in which each kind
 * carries only an integer tag from 0 to 8. Each kind has one shared instance, created when the
 * type loads and handed out by a static property, while the matching Is property tests a value's
 * tag. Equality, hashing, ordering and text all read that tag alone, so two instances with the
 * same tag behave as the same kind even if they are different objects. Ordering follows
 * declaration order, from Textbox at 0 up to LongListMultiOption at 8.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class QuestionDisplayType : IEquatable<QuestionDisplayType>, IStructuralEquatable, IComparable<QuestionDisplayType>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Case number of this value, set once by the constructor and never changed; every
        /// comparison, hash and ToString branch reads it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Shared instance for tag 0; the static properties return these preallocated objects, so
        /// getting a case never allocates.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly QuestionDisplayType _unique_TextboxDisplayType = new QuestionDisplayType(0);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly QuestionDisplayType _unique_RadioListDisplayType = new QuestionDisplayType(1);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly QuestionDisplayType _unique_CheckboxListDisplayType = new QuestionDisplayType(2);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly QuestionDisplayType _unique_DropdownDisplayType = new QuestionDisplayType(3);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly QuestionDisplayType _unique_RatingDisplayType = new QuestionDisplayType(4);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly QuestionDisplayType _unique_DateDisplayType = new QuestionDisplayType(5);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly QuestionDisplayType _unique_ImageDisplayType = new QuestionDisplayType(6);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly QuestionDisplayType _unique_LongListSingleOptionDisplayType = new QuestionDisplayType(7);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly QuestionDisplayType _unique_LongListMultiOptionDisplayType = new QuestionDisplayType(8);

        /// <summary>
        /// Internal so outside assemblies must use the static case properties; any tag stored here
        /// should be 0 to 8, because the Is properties and ToString only name those values.
        /// </summary>
        [DebuggerNonUserCode]
        internal QuestionDisplayType(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Each case property is tagged with its case number through CompilationMapping, matching
        /// the tag its instance was built with (0 here, up to 8 for
        /// LongListMultiOptionDisplayType).
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static QuestionDisplayType TextboxDisplayType
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get
            {
                return _unique_TextboxDisplayType;
            }
        }

        /// <summary>
        /// Tests the tag rather than the reference, so it is true for any instance with tag 0, not
        /// just the shared one.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTextboxDisplayType
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 0;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static QuestionDisplayType RadioListDisplayType
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get
            {
                return _unique_RadioListDisplayType;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsRadioListDisplayType
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 1;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static QuestionDisplayType CheckboxListDisplayType
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            get
            {
                return _unique_CheckboxListDisplayType;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsCheckboxListDisplayType
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 2;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static QuestionDisplayType DropdownDisplayType
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            get
            {
                return _unique_DropdownDisplayType;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsDropdownDisplayType
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 3;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static QuestionDisplayType RatingDisplayType
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            get
            {
                return _unique_RatingDisplayType;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsRatingDisplayType
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 4;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static QuestionDisplayType DateDisplayType
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
            get
            {
                return _unique_DateDisplayType;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsDateDisplayType
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 5;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static QuestionDisplayType ImageDisplayType
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
            get
            {
                return _unique_ImageDisplayType;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsImageDisplayType
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 6;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static QuestionDisplayType LongListSingleOptionDisplayType
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
            get
            {
                return _unique_LongListSingleOptionDisplayType;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsLongListSingleOptionDisplayType
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 7;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static QuestionDisplayType LongListMultiOptionDisplayType
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
            get
            {
                return _unique_LongListMultiOptionDisplayType;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsLongListMultiOptionDisplayType
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 8;
            }
        }

        /// <summary>
        /// Public view of the case number, useful for switching on the kind; values run 0 to 8 in
        /// the order the case properties are declared.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag;
            }
        }

        /// <summary>
        /// Backs the DebuggerDisplay attribute: formats this value with FSharp.Core's structured
        /// printf formatting, and the nq flag makes the debugger show the result without
        /// surrounding quotes.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return (
                ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<QuestionDisplayType, string>>(
                    new PrintfFormat<FSharpFunc<QuestionDisplayType, string>, Unit, string, string, string>("%+0.8A")
                ).Invoke(this)
                );
        }

        /// <summary>
        /// Orders by tag, so the result is negative, zero or positive as this case comes before,
        /// equals or follows the other in declaration order.
        /// </summary>
        public int CompareTo(QuestionDisplayType obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int _tag = this._tag;
                    int _tag2 = obj._tag;
                    if (_tag == _tag2)
                    {
                        return 0;
                    }
                    // Returns the raw difference instead of -1 or 1; for example RatingDisplayType
                    // (4) against RadioListDisplayType (1) gives 3. Tags stay within 0 to 8, so
                    // the subtraction cannot overflow.
                    return _tag - _tag2;
                }
                // Any value sorts after null, so a null argument gives 1.
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Casts without a type check, so a non-null argument of another type throws
        /// InvalidCastException, while null casts to null and yields 1 from the typed overload.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((QuestionDisplayType)obj);
        }

        /// <summary>
        /// Structural comparison used by IStructuralComparable; the comparer argument is ignored
        /// because a tag has no inner parts to compare, and the result matches the typed CompareTo.
        /// </summary>
        public int CompareTo(object obj, IComparer comp )
        {
            // Direct cast, so the same InvalidCastException applies here for a foreign type.
            QuestionDisplayType @this = (QuestionDisplayType)obj;
            if (this != null)
            {
                if ((QuestionDisplayType)obj != null)
                {
                    int _tag = this._tag;
                    int _tag2 = @this._tag;
                    if (_tag == _tag2)
                    {
                        return 0;
                    }
                    return _tag - _tag2;
                }
                return 1;
            }
            if ((QuestionDisplayType)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The hash is the tag itself, 0 to 8, which keeps equal values hashing alike; the comparer
        /// is not consulted.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                return _tag;
            }
            return 0;
        }

        /// <summary>
        /// Sealed so the hash cannot drift from Equals; it goes through the structural overload,
        /// which ignores the comparer it is given.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Structural equality for IStructuralEquatable, again by tag only, with the comparer
        /// unused.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                // Uses as rather than a cast, so an object of another type returns false instead
                // of throwing, unlike CompareTo(object, IComparer).
                QuestionDisplayType @this = obj as QuestionDisplayType;
                if (@this != null)
                {
                    int _tag = this._tag;
                    int _tag2 = @this._tag;
                    return _tag == _tag2;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Tags 1 to 8 each get their own text, and tag 0 or any value outside the listed cases
        /// falls through to the Textbox text.
        /// </summary>
        public override string ToString()
        {
            switch (Tag)
            {
                case 1: {
                    return "RadioListDisplayType";
                }
                case 2: {
                    return "CheckboxListDisplayType";
                }
                case 3: {
                    return "DropdownDisplayType";
                }
                case 4: {
                    return "RatingDisplayType";
                }
                case 5: {
                    return "DateDisplayType";
                }
                case 6: {
                    return "ImageDisplayType";
                }
                // Tags 7 and 8 produce text without the DisplayType suffix, so for these two cases
                // the string does not match the property name; anything that parses ToString
                // output must allow for this.
                case 7: {
                    return "LongListSingleOption";
                }
                case 8: {
                    return "LongListMultiOption";
                }
                default: {
                    return "TextboxDisplayType";
                }
            }
        }

        /// <summary>
        /// Typed equality used by IEquatable; for two non-null values it reduces to comparing tags,
        /// and a null argument gives false.
        /// </summary>
        public bool Equals(QuestionDisplayType obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int _tag = this._tag;
                    int _tag2 = obj._tag;
                    return _tag == _tag2;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Null and objects of other types give false; otherwise defers to the typed Equals, so
        /// this agrees with GetHashCode, which also uses only the tag.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            QuestionDisplayType @this = obj as QuestionDisplayType;
            if (@this != null)
            {
                return Equals(@this);
            }
            return false;
        }
    }
}
