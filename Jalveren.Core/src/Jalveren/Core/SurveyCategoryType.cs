/*
 * Represents a two-case value, Category or Subcategory, as a sealed class whose only state is an
 * integer tag. Each case is a single shared instance built once in a static field and returned by
 * its static property, so callers get the same object every time. Equality, hashing and ordering
 * all read only the tag, which puts Category (0) before Subcategory (1). The Is properties and Tag
 * let callers branch on the case.
 */
namespace Jalveren.Core {
  using Chessie;
  using Chessie.ErrorHandling;
  using Microsoft.FSharp.Core;
  using Newtonsoft.Json;
  using Newtonsoft.Json.Linq;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.IO.Compression;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public sealed class SurveyCategoryType : IEquatable<SurveyCategoryType>, IStructuralEquatable, IComparable<SurveyCategoryType>, IComparable, IStructuralComparable {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly SurveyCategoryType _unique_Category = new SurveyCategoryType(0);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly SurveyCategoryType _unique_Subcategory = new SurveyCategoryType(1);

    [DebuggerNonUserCode]
    internal SurveyCategoryType(int _tag) {
      this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static SurveyCategoryType Category {
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      get {
        return _unique_Category;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsCategory {
      [DebuggerNonUserCode]
      get {
        return Tag == 0;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static SurveyCategoryType Subcategory {
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      get {
        return _unique_Subcategory;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsSubcategory {
      [DebuggerNonUserCode]
      get {
        return Tag == 1;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag {
      [DebuggerNonUserCode]
      get {
        return _tag;
      }
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SurveyCategoryType, string>>(new PrintfFormat<FSharpFunc<SurveyCategoryType, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Formats with the F# "%+A" pattern, so the text comes from the F# structured printer rather
    /// than from a fixed string.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SurveyCategoryType, string>>(new PrintfFormat<FSharpFunc<SurveyCategoryType, string>, Unit, string, string, SurveyCategoryType>("%+A")).Invoke(this);

    /// <summary>
    /// Orders by tag: Category.CompareTo(Subcategory) is -1, the reverse is 1, equal tags give 0,
    /// and a null argument gives 1.
    /// </summary>
    public int CompareTo(SurveyCategoryType obj) => this == null ? (obj == null ? 0 : -1) : (obj == null ? 1 : (_tag < obj._tag ? -1 : (_tag == obj._tag ? 0 : 1)));

    /// <summary>
    /// The cast throws InvalidCastException when obj is of another type.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((SurveyCategoryType)obj);

    /// <summary>
    /// The comparer argument is not consulted, so the result matches the typed CompareTo.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      SurveyCategoryType obj2 = (SurveyCategoryType)obj;
      return this == null ? (obj2 == null ? 0 : -1) : (obj2 == null ? 1 : (_tag < obj2._tag ? -1 : (_tag == obj2._tag ? 0 : 1)));
    }

    /// <summary>
    /// The hash is the tag itself, so Category hashes to 0 and Subcategory to 1.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => this == null ? 0 : _tag;

    [DebuggerNonUserCode]
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(object obj, IEqualityComparer comp) {
      if (this == null) {
        return obj == null;
      }
      SurveyCategoryType surveyCategoryType = obj as SurveyCategoryType;
      return surveyCategoryType != null && _tag == surveyCategoryType._tag;
    }

    /// <summary>
    /// Two values are equal exactly when their tags match, and a null argument is never equal to an
    /// instance.
    /// </summary>
    public bool Equals(SurveyCategoryType obj) => this == null ? obj == null : (obj != null && _tag == obj._tag);

    /// <summary>
    /// Anything that is not a SurveyCategoryType, including null, compares unequal instead of
    /// throwing.
    /// </summary>
    public sealed override bool Equals(object obj) {
      SurveyCategoryType surveyCategoryType = obj as SurveyCategoryType;
      if (surveyCategoryType == null) {
        return false;
      }
      return Equals(surveyCategoryType);
    }
  }
}
