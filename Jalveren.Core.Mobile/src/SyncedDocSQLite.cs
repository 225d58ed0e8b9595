/*
 * Defines three immutable value types with structural equality, ordering and hashing. The first
 * pairs a mobile string with a local PIN string. The second pairs two int epoch timestamps, one
 * from the server and one from the device. The third is a two-case value that is either the shared
 * NeverSynced instance or a LastSync case wrapping the timestamp pair, and it hands comparison,
 * equality and hashing of that case down to the pair. Every type compares field by field in
 * declaration order and hashes by folding its fields into a running value, so equal values always
 * hash alike.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Jalveren.Core.Mobile {
  /// <summary>
  /// Two-string record whose equality and ordering both use ordinal string rules, so Equals is true
  /// exactly when CompareTo returns 0.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class ScoutLocalLoginInfo : IEquatable<ScoutLocalLoginInfo>, IStructuralEquatable, IComparable<ScoutLocalLoginInfo>, IComparable, IStructuralComparable {
    /// <summary>
    /// Primary key for ordering and the first field checked by equality; it may be null, since
    /// nothing rejects it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string mobile;

    /// <summary>
    /// Secondary key that only decides ordering when the mobile values are ordinally equal.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string localPin;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Mobile {
      get {
        return this.mobile;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string LocalPin {
      get {
        return this.localPin;
      }
    }

    /// <summary>
    /// Stores both strings as given, with no null or format check; a null field later counts as
    /// smaller than any string in CompareTo and adds 0 in GetHashCode.
    /// </summary>
    public ScoutLocalLoginInfo(string mobile, string localPin) {
      this.mobile = mobile;
      this.localPin = localPin;
    }
    /// <summary>
    /// The F# "%+A" format prints the record with its field names, so both the mobile and the PIN
    /// values appear in the resulting text.
    /// </summary>
    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ScoutLocalLoginInfo, string>>(new PrintfFormat<FSharpFunc<ScoutLocalLoginInfo, string>, Unit, string, string, ScoutLocalLoginInfo>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Compares mobile ordinally and falls back to localPin only on a tie; for example, "0711"
    /// against "0712" returns a negative number without reading the PINs. The result's sign is what
    /// counts, because CompareOrdinal can return magnitudes other than 1. A null argument sorts
    /// below any instance and returns 1.
    /// </summary>
    public int CompareTo(ScoutLocalLoginInfo obj) {
      if (this != null) {
        if (obj != null) {
          ScoutLocalLoginInfo scoutLocalLoginInfo = this;
          ScoutLocalLoginInfo other = obj;
          int num;
          if ((num = string.CompareOrdinal(scoutLocalLoginInfo.mobile, other.mobile)) < 0) {
            return num;
          } else {
            if (num > 0) {
              return num;
            } else {
              return string.CompareOrdinal(scoutLocalLoginInfo.localPin, other.localPin);
            }
          }
        } else {
          return 1;
        }
      } else {
        if (obj != null) {
          return -1;
        } else {
          return 0;
        }
      }
    }
    /// <summary>
    /// Casting an object of another type throws InvalidCastException, while a null argument reaches
    /// the typed overload and yields 1.
    /// </summary>
    public int CompareTo(object obj) {
      return this.CompareTo((ScoutLocalLoginInfo) obj);
    }
    /// <summary>
    /// The comparer argument is not consulted, so this gives the same result as the typed
    /// CompareTo.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      ScoutLocalLoginInfo scoutLocalLoginInfo = (ScoutLocalLoginInfo) obj;
      if (this != null) {
        if ((ScoutLocalLoginInfo) obj != null) {
          int num;
          if ((num = string.CompareOrdinal(this.mobile, scoutLocalLoginInfo.mobile)) < 0) {
            return num;
          } else {
            if (num > 0) {
              return num;
            } else {
              return string.CompareOrdinal(this.localPin, scoutLocalLoginInfo.localPin);
            }
          }
        } else {
          return 1;
        }
      } else {
        if ((ScoutLocalLoginInfo) obj != null) {
          return -1;
        } else {
          return 0;
        }
      }
    }
    /// <summary>
    /// Folds localPin first and mobile second, the reverse of declaration order, with a null string
    /// counting as 0. Because the running value starts at 0, the first step is just -1640531527
    /// plus the PIN hash, and the second step adds the mobile hash to the constant and to the first
    /// result shifted left by 6 plus the same result shifted right by 2. The comparer argument is
    /// unused.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if (this != null) {
        int num1 = 0;
        int num2 = -1640531527;
        string pin;
        int num3;
        if ((pin = this.localPin) != null) {
          num3 = pin.GetHashCode();
        } else {
          num3 = 0;
        }
        int num4 = num2 + (num3 + ((num1 << 6) + (num1 >> 2)));
        int num5 = -1640531527;
        string mob;
        int num6;
        if ((mob = this.mobile) != null) {
          num6 = mob.GetHashCode();
        } else {
          num6 = 0;
        }
        int num7 = num5 + (num6 + ((num4 << 6) + (num4 >> 2)));
        return num7;
      } else {
        return 0;
      }
    }
    /// <summary>
    /// Routes through the comparer overload, which ignores the comparer, so both hash paths agree.
    /// </summary>
    public override sealed int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Uses string.Equals, which is ordinal and treats two nulls as equal; an argument of another
    /// type, or null, gives false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      if (this != null) {
        ScoutLocalLoginInfo scoutLocalLoginInfo;
        if ((scoutLocalLoginInfo = obj as ScoutLocalLoginInfo) != null) {
          if (string.Equals(this.mobile, scoutLocalLoginInfo.mobile)) {
            return string.Equals(this.localPin, scoutLocalLoginInfo.localPin);
          } else {
            return false;
          }
        } else {
          return false;
        }
      } else {
        return obj == null;
      }
    }
    /// <summary>
    /// Mirrors the ordinal rules of CompareTo, so this returns true exactly when CompareTo returns
    /// 0 for a non-null argument.
    /// </summary>
    public bool Equals(ScoutLocalLoginInfo obj) {
      if (this != null) {
        ScoutLocalLoginInfo scoutLocalLoginInfo = this;
        if (obj != null) {
          ScoutLocalLoginInfo y = obj;
          if (string.Equals(scoutLocalLoginInfo.mobile, y.mobile)) {
            return string.Equals(scoutLocalLoginInfo.localPin, y.localPin);
          } else {
            return false;
          }
        } else {
          return false;
        }
      } else {
        return obj == null;
      }
    }
    /// <summary>
    /// Null or any non-record argument gives false without throwing, unlike CompareTo(object).
    /// </summary>
    public override sealed bool Equals(object obj) {
      ScoutLocalLoginInfo scoutLocalLoginInfo;
      if ((scoutLocalLoginInfo = obj as ScoutLocalLoginInfo) != null) {
        return this.Equals(scoutLocalLoginInfo);
      } else {
        return false;
      }
    }
  }
  /// <summary>
  /// Record of two int timestamps with numeric field-by-field equality, ordering and hashing.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class LastSyncInfo : IEquatable<LastSyncInfo>, IStructuralEquatable, IComparable<LastSyncInfo>, IComparable, IStructuralComparable {

    /// <summary>
    /// Primary ordering key and the first field tested by equality.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int lastSyncServerEpochTimestamp;

    /// <summary>
    /// Tie-breaker for ordering, used only when the server timestamps are equal.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int lastSyncMobileEpochTimestamp;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public int LastSync_ServerEpochTimestamp {
      get {
        return this.lastSyncServerEpochTimestamp;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public int LastSync_MobileEpochTimestamp {
      get {
        return this.lastSyncMobileEpochTimestamp;
      }
    }

    /// <summary>
    /// Takes the values as given, so zero, negative or out-of-order timestamps are all accepted.
    /// </summary>
    public LastSyncInfo(int lastSync_ServerEpochTimestamp, int lastSync_MobileEpochTimestamp) {
      this.lastSyncServerEpochTimestamp = lastSync_ServerEpochTimestamp;
      this.lastSyncMobileEpochTimestamp = lastSync_MobileEpochTimestamp;
    }
    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LastSyncInfo, string>>(new PrintfFormat<FSharpFunc<LastSyncInfo, string>, Unit, string, string, LastSyncInfo>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Orders by server timestamp, then by device timestamp, and always returns exactly -1, 0 or 1.
    /// For example, (100, 5) against (100, 9) ties on the server field and returns -1 from 5 &lt;
    /// 9. A null argument returns 1.
    /// </summary>
    public int CompareTo(LastSyncInfo obj) {
      if (this != null) {
        if (obj != null) {
          LastSyncInfo lastSyncInfo = this;
          LastSyncInfo other = obj;
          int num;
          if ((num = lastSyncInfo.lastSyncServerEpochTimestamp < other.lastSyncServerEpochTimestamp ? -1 : lastSyncInfo.lastSyncServerEpochTimestamp > other.lastSyncServerEpochTimestamp ? 1 : 0) < 0) {
            return num;
          } else {
            if (num > 0) {
              return num;
            } else {
              return lastSyncInfo.lastSyncMobileEpochTimestamp < other.lastSyncMobileEpochTimestamp ? -1 : lastSyncInfo.lastSyncMobileEpochTimestamp > other.lastSyncMobileEpochTimestamp ? 1 : 0;
            }
          }
        } else {
          return 1;
        }
      } else {
        if (obj != null) {
          return -1;
        } else {
          return 0;
        }
      }
    }
    public int CompareTo(object obj) {
      return this.CompareTo((LastSyncInfo) obj);
    }
    /// <summary>
    /// The comparer is ignored, and SyncInfo relies on that when it passes its own comparer down.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      LastSyncInfo lastSyncInfo = (LastSyncInfo) obj;
      if (this != null) {
        if ((LastSyncInfo) obj != null) {
          int num;
          if ((num = this.lastSyncServerEpochTimestamp < lastSyncInfo.lastSyncServerEpochTimestamp ? -1 : this.lastSyncServerEpochTimestamp > lastSyncInfo.lastSyncServerEpochTimestamp ? 1 : 0) < 0) {
            return num;
          } else {
            if (num > 0) {
              return num;
            } else {
              return this.lastSyncMobileEpochTimestamp < lastSyncInfo.lastSyncMobileEpochTimestamp ? -1 : this.lastSyncMobileEpochTimestamp > lastSyncInfo.lastSyncMobileEpochTimestamp ? 1 : 0;
            }
          }
        } else {
          return 1;
        }
      } else {
        if ((LastSyncInfo) obj != null) {
          return -1;
        } else {
          return 0;
        }
      }
    }
    /// <summary>
    /// Folds the device timestamp first and the server timestamp second, using each int directly as
    /// its own hash. With the starting value 0 and a device timestamp of 5, the first step gives
    /// -1640531527 + 5 = -1640531522, and the server field is then mixed with that value shifted
    /// left by 6 plus the same value shifted right by 2.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if (this != null) {
        int num1 = 0;
        int num2 = -1640531527 + (this.lastSyncMobileEpochTimestamp + ((num1 << 6) + (num1 >> 2)));
        int num3 = -1640531527 + (this.lastSyncServerEpochTimestamp + ((num2 << 6) + (num2 >> 2)));
        return num3;
      } else {
        return 0;
      }
    }
    public override sealed int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Equal only when both ints match; a null argument or another type gives false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      if (this != null) {
        LastSyncInfo lastSyncInfo;
        if ((lastSyncInfo = obj as LastSyncInfo) != null) {
          if (this.lastSyncServerEpochTimestamp == lastSyncInfo.lastSyncServerEpochTimestamp) {
            return this.lastSyncMobileEpochTimestamp == lastSyncInfo.lastSyncMobileEpochTimestamp;
          } else {
            return false;
          }
        } else {
          return false;
        }
      } else {
        return obj == null;
      }
    }
    /// <summary>
    /// Agrees with CompareTo: true exactly when both timestamps are equal, which is when CompareTo
    /// returns 0.
    /// </summary>
    public bool Equals(LastSyncInfo obj) {
      if (this != null) {
        LastSyncInfo lastSyncInfo = this;
        if (obj != null) {
          LastSyncInfo y = obj;
          if (lastSyncInfo.lastSyncServerEpochTimestamp == y.lastSyncServerEpochTimestamp) {
            return lastSyncInfo.lastSyncMobileEpochTimestamp == y.lastSyncMobileEpochTimestamp;
          } else {
            return false;
          }
        } else {
          return false;
        }
      } else {
        return obj == null;
      }
    }
    /// <summary>
    /// Null or a foreign type gives false; otherwise it defers to the typed overload.
    /// </summary>
    public override sealed bool Equals(object obj) {
      LastSyncInfo lastSyncInfo;
      if ((lastSyncInfo = obj as LastSyncInfo) != null) {
        return this.Equals(lastSyncInfo);
      } else {
        return false;
      }
    }
  }
  /// <summary>
  /// Two-case value whose Tag is 0 for NeverSynced and 1 for LastSync; comparisons check the tag
  /// first, so every NeverSynced sorts before every LastSync.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.SumType)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  public abstract class SyncInfo : IEquatable<SyncInfo>, IStructuralEquatable, IComparable<SyncInfo>, IComparable, IStructuralComparable {
    /// <summary>
    /// Single shared instance of the payload-less case, created once when the type initialises and
    /// returned by every NeverSynced access.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly SyncInfo _unique_NeverSynced = (SyncInfo) new SyncInfo._NeverSynced();

    /// <summary>
    /// Internal constructor, so code outside this assembly cannot add cases and can only obtain
    /// NeverSynced or a NewLastSync result.
    /// </summary>
    [DebuggerNonUserCode]
    internal SyncInfo() {
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static SyncInfo NeverSynced {
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      get {
        return SyncInfo._unique_NeverSynced;
      }
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsNeverSynced {
      [DebuggerNonUserCode]
      get {
        return this is SyncInfo._NeverSynced;
      }
    }

    /// <summary>
    /// Allocates a new LastSync on every call; two results holding equal LastSyncInfo values still
    /// compare and test as equal, because equality is structural.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static SyncInfo NewLastSync(LastSyncInfo item) {
      return (SyncInfo) new SyncInfo.LastSync(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsLastSync {
      [DebuggerNonUserCode]
      get {
        return this is SyncInfo.LastSync;
      }
    }
    /// <summary>
    /// Any instance that is not a LastSync reports 0, which matches the singleton NeverSynced case.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag {
      [DebuggerNonUserCode]
      get {
        if (this is SyncInfo.LastSync) {
          return 1;
        } else {
          return 0;
        }
      }
    }
    /// <summary>
    /// Feeds the DebuggerDisplay attribute on this class and on its nested cases.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SyncInfo, string>>(new PrintfFormat<FSharpFunc<SyncInfo, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }
    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SyncInfo, string>>(new PrintfFormat<FSharpFunc<SyncInfo, string>, Unit, string, string, SyncInfo>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Compares tags first: NeverSynced against LastSync gives 0 - 1 = -1, and the reverse gives 1.
    /// Two NeverSynced values return 0, and two LastSync values defer to LastSyncInfo using the
    /// generic comparer, which the pair ignores.
    /// </summary>
    public int CompareTo(SyncInfo obj) {
      if (this != null) {
        if (obj != null) {
          SyncInfo _this = this;
          SyncInfo _obj = obj;
          int num1;
          if ((num1 = !(_this is SyncInfo.LastSync) ? 0 : 1) == (!(_obj is SyncInfo.LastSync) ? 0 : 1)) {
            if (this is SyncInfo.LastSync) {
              SyncInfo.LastSync lastSync1 = (SyncInfo.LastSync) this;
              SyncInfo.LastSync lastSync2 = (SyncInfo.LastSync) obj;
              IComparer comp = LanguagePrimitives.GenericComparer;
              LastSyncInfo lastSyncInfo1 = lastSync1.item;
              LastSyncInfo lastSyncInfo2 = lastSync2.item;
              return lastSyncInfo1.CompareTo((object) lastSyncInfo2, comp);
            } else {
              return 0;
            }
          } else {
            return num1 - (!(_obj is SyncInfo.LastSync) ? 0 : 1);
          }
        } else {
          return 1;
        }
      } else {
        if (obj != null) {
          return -1;
        } else {
          return 0;
        }
      }
    }
    public int CompareTo(object obj) {
      return this.CompareTo((SyncInfo) obj);
    }
    /// <summary>
    /// Same tag-first logic as the typed overload, except that the given comparer is passed through
    /// to the LastSyncInfo comparison.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      SyncInfo _obj = (SyncInfo) obj;
      if (this != null) {
        if ((SyncInfo) obj != null) {
          SyncInfo _this = this;
          int num1;
          if ((num1 = !(_this is SyncInfo.LastSync) ? 0 : 1) == (!(_obj is SyncInfo.LastSync) ? 0 : 1)) {
            if (this is SyncInfo.LastSync) {
              SyncInfo.LastSync lastSync1 = (SyncInfo.LastSync) this;
              SyncInfo.LastSync lastSync2 = (SyncInfo.LastSync) obj;
              LastSyncInfo lastSyncInfo1 = lastSync1.item;
              LastSyncInfo lastSyncInfo2 = lastSync2.item;
              return lastSyncInfo1.CompareTo((object) lastSyncInfo2, comp);
            } else {
              return 0;
            }
          } else {
            return num1 - (!(_obj is SyncInfo.LastSync) ? 0 : 1);
          }
        } else {
          return 1;
        }
      } else {
        if ((SyncInfo) obj != null) {
          return -1;
        } else {
          return 0;
        }
      }
    }
    /// <summary>
    /// NeverSynced hashes to 0. LastSync adds the inner hash to -1640531527 plus (1 &lt;&lt; 6) +
    /// (1 &gt;&gt; 2) = 64, so an inner hash of h yields -1640531527 + h + 64.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if (this != null) {
        int num = 0;
        if (!(this is SyncInfo.LastSync)) {
          SyncInfo _this = this;
          if (!(_this is SyncInfo.LastSync)) {
            return 0;
          } else {
            return 1;
          }
        } else {
          SyncInfo.LastSync lastSync = (SyncInfo.LastSync) this;
          LastSyncInfo lastSyncInfo = lastSync.item;
          IEqualityComparer comp1 = comp;
          num = -1640531527 + (lastSyncInfo.GetHashCode(comp1) + ((1 << 6) + (1 >> 2)));
          return num;
        }
      } else {
        return 0;
      }
    }
    public override sealed int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Different tags give false and two NeverSynced values give true; two LastSync values defer to
    /// LastSyncInfo equality with the given comparer.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      if (this != null) {
        SyncInfo _obj;
        if ((_obj = obj as SyncInfo) != null) {
          SyncInfo _this = this;
          int num1;
          if ((num1 = !(_this is SyncInfo.LastSync) ? 0 : 1) == (!(_obj is SyncInfo.LastSync) ? 0 : 1)) {
            if (this is SyncInfo.LastSync) {
              SyncInfo.LastSync lastSync1 = (SyncInfo.LastSync) this;
              SyncInfo.LastSync lastSync2 = (SyncInfo.LastSync) _obj;
              LastSyncInfo lastSyncInfo1 = lastSync1.item;
              LastSyncInfo lastSyncInfo2 = lastSync2.item;
              IEqualityComparer comp1 = comp;
              return lastSyncInfo1.Equals((object) lastSyncInfo2, comp1);
            } else {
              return true;
            }
          } else {
            return false;
          }
        } else {
          return false;
        }
      } else {
        return obj == null;
      }
    }
    /// <summary>
    /// Same case logic as the comparer overload, except that the payloads are compared through the
    /// typed Equals.
    /// </summary>
    public bool Equals(SyncInfo obj) {
      if (this != null) {
        if (obj != null) {
          SyncInfo _this = this;
          SyncInfo _obj = obj;
          int num1;
          if ((num1 = !(_this is SyncInfo.LastSync) ? 0 : 1) == (!(_obj is SyncInfo.LastSync) ? 0 : 1)) {
            if (this is SyncInfo.LastSync) {
              SyncInfo.LastSync lastSync1 = (SyncInfo.LastSync) this;
              SyncInfo.LastSync lastSync2 = (SyncInfo.LastSync) obj;
              return lastSync1.item.Equals(lastSync2.item);
            } else {
              return true;
            }
          } else {
            return false;
          }
        } else {
          return false;
        }
      } else {
        return obj == null;
      }
    }
    public override sealed bool Equals(object obj) {
      SyncInfo _obj;
      if ((_obj = obj as SyncInfo) != null) {
        return this.Equals(_obj);
      } else {
        return false;
      }
    }

    /// <summary>
    /// Case with no payload; outside this class it only exists as the single shared instance.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof (SyncInfo.NeverSyncedDebugView))]
    internal class _NeverSynced : SyncInfo {
      [DebuggerNonUserCode]
      internal _NeverSynced()
        : base() {
      }
    }

    /// <summary>
    /// Case carrying one LastSyncInfo. It is public so callers can test for it and read Item, but
    /// it can only be built through NewLastSync.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof (SyncInfo.LastSyncDebugView))]
    public class LastSync : SyncInfo {
      /// <summary>
      /// The wrapped pair that CompareTo, Equals and GetHashCode read directly.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly LastSyncInfo item;

      [DebuggerNonUserCode]
      internal LastSync(LastSyncInfo item) {
        this.item = item;
      }

      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      public LastSyncInfo Item {
        [DebuggerNonUserCode]
        get {
          return this.item;
        }
      }
    }
    /// <summary>
    /// Debugger proxy for the empty case, and its hidden field leaves nothing to expand.
    /// </summary>
    [SpecialName]
    internal class NeverSyncedDebugView {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal SyncInfo._NeverSynced _obj;
      [DebuggerNonUserCode]
      public NeverSyncedDebugView(SyncInfo._NeverSynced obj) {
        this._obj = obj;
      }
    }
    /// <summary>
    /// Debugger proxy that shows only the wrapped LastSyncInfo when a LastSync value is inspected.
    /// </summary>
    [SpecialName]
    internal class LastSyncDebugView {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal SyncInfo.LastSync _obj;
      [DebuggerNonUserCode]
      public LastSyncDebugView(SyncInfo.LastSync obj) {
        this._obj = obj;
      }
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      public LastSyncInfo Item {
        [DebuggerNonUserCode]
        get {
          return this._obj.item;
        }
      }
    }
  }
}
