/*
 * Models whether a survey enforces geolocation capture as a sealed two-case type that holds only
 * an integer tag. Both cases are single shared instances built in static fields and returned by
 * the static properties. The constructor is internal, so code outside the assembly works only with
 * those two objects. Comparison, hashing and equality depend solely on the tag, which places
 * GeoLocationCaptureNotEnforced (0) before GeoLocationCaptureEnforced (1). ToString returns the
 * case name as a fixed string, while the debugger view uses F# printf formatting.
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

  /// <summary>
  ///GeoLocationCaptureNotEnforced --> We want to capture GeoLocation but prefer app to continue
  ///GeoLocationCaptureEnforced --> We want to capture GeoLocation and fail if this does not happen
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.SumType)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public sealed class SurveyGeoLocationCapture : IEquatable<SurveyGeoLocationCapture>, IStructuralEquatable, IComparable<SurveyGeoLocationCapture>, IComparable, IStructuralComparable {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly SurveyGeoLocationCapture _unique_GeoLocationCaptureNotEnforced = new SurveyGeoLocationCapture(0);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly SurveyGeoLocationCapture _unique_GeoLocationCaptureEnforced = new SurveyGeoLocationCapture(1);

    [DebuggerNonUserCode]
    internal SurveyGeoLocationCapture(int _tag) {
      this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static SurveyGeoLocationCapture GeoLocationCaptureNotEnforced {
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      get {
        return _unique_GeoLocationCaptureNotEnforced;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsGeoLocationCaptureNotEnforced {
      [DebuggerNonUserCode]
      get {
        return Tag == 0;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static SurveyGeoLocationCapture GeoLocationCaptureEnforced {
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      get {
        return _unique_GeoLocationCaptureEnforced;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsGeoLocationCaptureEnforced {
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
    internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SurveyGeoLocationCapture, string>>(new PrintfFormat<FSharpFunc<SurveyGeoLocationCapture, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// For example, GeoLocationCaptureNotEnforced.CompareTo(GeoLocationCaptureEnforced) gives -1
    /// because 0 &lt; 1. Equal tags give 0, and a null argument gives 1.
    /// </summary>
    public int CompareTo(SurveyGeoLocationCapture obj) => this == null ? (obj == null ? 0 : -1) : (obj == null ? 1 : (_tag < obj._tag ? -1 : (_tag == obj._tag ? 0 : 1)));

    /// <summary>
    /// The cast does not test the type first, so an obj of another type throws
    /// InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((SurveyGeoLocationCapture)obj);

    public int CompareTo(object obj, IComparer comp) {
      SurveyGeoLocationCapture obj2 = (SurveyGeoLocationCapture)obj;
      // Uses the same tag ordering as the typed overload, and comp is ignored.
      return this == null ? (obj2 == null ? 0 : -1) : (obj2 == null ? 1 : (_tag < obj2._tag ? -1 : (_tag == obj2._tag ? 0 : 1)));
    }

    /// <summary>
    /// Returns the tag, so the two cases hash to 0 and 1 and never collide.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => this == null ? 0 : _tag;

    [DebuggerNonUserCode]
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Compares tags only, and comp plays no part. A null obj or one of another type yields false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      if (this == null) {
        return obj == null;
      }
      SurveyGeoLocationCapture surveyGeoLocationCapture = obj as SurveyGeoLocationCapture;
      return surveyGeoLocationCapture != null && _tag == surveyGeoLocationCapture._tag;
    }

    /// <summary>
    /// Any tag other than 1 prints as GeoLocationCaptureNotEnforced, so only tag 1 gets the
    /// enforced name.
    /// </summary>
    public override string ToString() => Tag != 1 ? "GeoLocationCaptureNotEnforced" : "GeoLocationCaptureEnforced";

    public bool Equals(SurveyGeoLocationCapture obj) => this == null ? obj == null : (obj != null && _tag == obj._tag);

    /// <summary>
    /// The as-cast turns a null or differently typed argument into a false result before the typed
    /// Equals runs.
    /// </summary>
    public sealed override bool Equals(object obj) {
      SurveyGeoLocationCapture surveyGeoLocationCapture = obj as SurveyGeoLocationCapture;
      if (surveyGeoLocationCapture == null) {
        return false;
      }
      return Equals(surveyGeoLocationCapture);
    }
  }
}
