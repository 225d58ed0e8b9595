/*
 * Defines LogDetails, a closed set of nine log categories (screen, service, global exception,
 * local exception, push, pull, camera, geo-reference and other), each carrying one string, in the
 * shape FSharp.Core uses for discriminated unions. Values come from the static New* factories or
 * their lowercase aliases, which build a nested subclass whose constructor stamps a fixed integer
 * tag into the shared _tag field. Each Is* test, comparison, equality check and ToString call
 * reads that tag first. When two tags match, comparing, equating and hashing the string payload is
 * handed to MobileLogComparison helpers in App.Logging.UserComparers. Nested DebugView classes
 * give the debugger a proxy that shows only the Item string of each case.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    /// <summary>
    /// Instances are immutable because _tag and each case's item are readonly and set once in
    /// constructors. Their use as keys in sorted or hashed collections still depends on the
    /// MobileLogComparison helpers staying consistent with one another.
    /// </summary>
    [Serializable]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public abstract class LogDetails : IEquatable<LogDetails>, IStructuralEquatable, IComparable<LogDetails>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Case discriminator, numbered 0 to 8 in the order of the factories below. CompareTo sorts
        /// by this number, so renumbering a case changes the order in which cases sort.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Internal, so only types in this assembly, here the nested case classes, can choose a
        /// tag. ToString's default branch casts to ScreenLogDetails, so a value with a tag outside
        /// 0 to 8 would throw there unless it were a ScreenLogDetails.
        /// </summary>
        [DebuggerNonUserCode]
        internal LogDetails(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Tag 0. The string is stored as given, and neither this factory nor the constructor
        /// rejects null.
        /// </summary>
        [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        public static LogDetails NewScreenLogDetails(string item)
        {
            return new ScreenLogDetails(item);
        }

        /// <summary>
        /// Tag test rather than a type test. It agrees with 'is ScreenLogDetails' because that
        /// subclass always passes 0 to the base constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsScreenLogDetails
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag == 0;
            }
        }

        /// <summary>
        /// Tag 1. Like every factory, it returns the base type, so callers branch on Tag or the Is*
        /// properties rather than on the concrete class.
        /// </summary>
        [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        public static LogDetails NewServiceLogDetails(string item)
        {
            return new ServiceLogDetails(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsServiceLogDetails
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag == 1;
            }
        }

        /// <summary>
        /// Tag 2, checked by IsGlobalExceptionLogDetails below.
        /// </summary>
        [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        public static LogDetails NewGlobalExceptionLogDetails(string item)
        {
            return new GlobalExceptionLogDetails(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsGlobalExceptionLogDetails
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag == 2;
            }
        }

        /// <summary>
        /// Tag 3. The payload string is kept unchanged, and nothing here formats or trims it.
        /// </summary>
        [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
        public static LogDetails NewLocalExceptionLogDetails(string item)
        {
            return new LocalExceptionLogDetails(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsLocalExceptionLogDetails
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag == 3;
            }
        }

        /// <summary>
        /// Tag 4. For example, NewPushLogDetails("sync").ToString() yields "PushLogDetails: sync".
        /// </summary>
        [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
        public static LogDetails NewPushLogDetails(string item)
        {
            return new PushLogDetails(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPushLogDetails
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag == 4;
            }
        }

        /// <summary>
        /// Tag 5, one above push, so every PullLogDetails sorts after every PushLogDetails under
        /// CompareTo.
        /// </summary>
        [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
        public static LogDetails NewPullLogDetails(string item)
        {
            return new PullLogDetails(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPullLogDetails
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag == 5;
            }
        }

        /// <summary>
        /// Tag 6. This case and GeoRefDetails have no "Log" in their names, and ToString prints the
        /// names exactly as written, as in "CameraDetails: ...".
        /// </summary>
        [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
        public static LogDetails NewCameraDetails(string item)
        {
            return new CameraDetails(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCameraDetails
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag == 6;
            }
        }
        
        /// <summary>
        /// Tag 7. The georef alias below forwards here.
        /// </summary>
        [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 7)]
        public static LogDetails NewGeoRefDetails(string item)
        {
            return new GeoRefDetails(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsGeoRefDetails
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag == 7;
            }
        }

        /// <summary>
        /// Tag 8, the highest, so OtherLogDetails sorts after every other case even though its
        /// alias, other, is declared before camera and georef.
        /// </summary>
        [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 8)]
        public static LogDetails NewOtherLogDetails(string item)
        {
            return new OtherLogDetails(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOtherLogDetails
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag == 8;
            }
        }

        /// <summary>
        /// Raw discriminator that drives ToString's switch; for the cases defined here it runs from
        /// 0 to 8.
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
        /// Backs the DebuggerDisplay attribute, where ",nq" drops the surrounding quotes. It
        /// formats this value with FSharp.Core's %A structured printing, so the debugger shows the
        /// case together with its string.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LogDetails, string>>(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<LogDetails, string>, Unit, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Orders by tag first, so every ScreenLogDetails (0) sorts before every ServiceLogDetails
        /// (1), and so on up to OtherLogDetails (8). Within a single case,
        /// MobileLogComparison.CompareLogDetails decides the order. Example: a PushLogDetails (4)
        /// compared with a ScreenLogDetails (0) returns 4 - 0 = 4, a positive value meaning this
        /// one sorts later.
        /// </summary>
        public int CompareTo(LogDetails obj)
        {
            if (this != null)
            {
                // A null obj returns 1, so null sorts before every value.
                if (obj != null)
                {
                    int num = this._tag;
                    int tag = obj._tag;
                    if (num == tag)
                    {
                        // Equal tags mean both values are the same subclass, so the helper only
                        // ever compares two values of one case.
                        return App.Logging.UserComparers.MobileLogComparison.CompareLogDetails(this, obj, null);
                    }
                    // Cannot overflow, because both tags lie in 0 to 8 and the result stays
                    // between -8 and 8. Callers should rely on the sign only, not on the
                    // magnitude.
                    return num - tag;
                }
                return 1;
            }
            if (obj != null)
                return -1;
            return 0;
        }

        /// <summary>
        /// Uses an explicit cast. A null argument becomes a null LogDetails and compares as 1,
        /// while an object of any other type throws InvalidCastException instead of returning a
        /// result.
        /// </summary>
        public int CompareTo(object obj) => this.CompareTo((LogDetails) obj);

        /// <summary>
        /// Structural comparison with the same tag-first rule as CompareTo(LogDetails). For equal
        /// tags it calls CompareLogDetailsItems instead of CompareLogDetails, so the generic and
        /// structural orderings match only while those two helpers agree.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // The cast runs before any null check, so an obj that is neither null nor a LogDetails
            // throws InvalidCastException at this point.
            LogDetails objB = (LogDetails) obj;
            if (this != null)
            {
                if ((LogDetails) obj != null)
                {
                    int num = this._tag;
                    int tag = objB._tag;
                    if (num == tag)
                    {
                        return App.Logging.UserComparers.MobileLogComparison.CompareLogDetailsItems(this, objB, null);
                    }
                    return num - tag;
                }
                return 1;
            }
            if ((LogDetails) obj != null)
                return -1;
            return 0;
        }

        /// <summary>
        /// The whole hash comes from GetLogDetailsHashCode. For Dictionary and HashSet to behave,
        /// that helper must return equal hashes for any two values the Equals overloads treat as
        /// equal.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                return App.Logging.UserComparers.MobileLogComparison.GetLogDetailsHashCode(this, null);
            }
            return 0;
        }

        /// <summary>
        /// Sealed, so no case class can supply its own hash; all hashing goes through the
        /// structural overload above.
        /// </summary>
        public override sealed int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Structural equality. The 'as' cast makes null or a value of another type compare unequal
        /// instead of throwing. Tags must match before LogDetailsItemsEqual looks at the payloads,
        /// so ScreenLogDetails("a") never equals ServiceLogDetails("a").
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                LogDetails objB = obj as LogDetails;
                if (objB != null)
                {
                    int num = this._tag;
                    int tag = objB._tag;
                    if (num == tag)
                    {
                        return App.Logging.UserComparers.MobileLogComparison.LogDetailsItemsEqual(this, objB, null);
                    }
                    return false;
                }
                return false;
            }
            return object.ReferenceEquals((object) obj, (object) null);
        }

        /// <summary>
        /// Produces "&lt;CaseName&gt;: &lt;item&gt;" with FSharp.Core's printf-style %s formatting.
        /// Example: NewGeoRefDetails("grid") gives "GeoRefDetails: grid".
        /// </summary>
        public override string ToString()
        {
            switch (Tag)
            {
                // Tag 0 shares its branch with default. Each branch casts this to the subclass
                // matching the tag, which holds because every subclass fixes its own tag in its
                // constructor.
                case 0:
                default:
                    object item = ((LogDetails.ScreenLogDetails) this).Item;
                    return PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<string, string>, Unit, string, string>("ScreenLogDetails: %s")).Invoke((string) item);
                case 1:
                    object obj1 = ((LogDetails.ServiceLogDetails) this).Item;
                    return PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<string, string>, Unit, string, string>("ServiceLogDetails: %s")).Invoke((string) obj1);
                case 2:
                    object obj2 = ((LogDetails.GlobalExceptionLogDetails) this).Item;
                    return PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<string, string>, Unit, string, string>("GlobalExceptionLogDetails: %s")).Invoke((string) obj2);
                case 3:
                    object obj3 = ((LogDetails.LocalExceptionLogDetails) this).Item;
                    return PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<string, string>, Unit, string, string>("LocalExceptionLogDetails: %s")).Invoke((string) obj3);
                case 4:
                    object obj4 = ((LogDetails.PushLogDetails) this).Item;
                    return PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<string, string>, Unit, string, string>("PushLogDetails: %s")).Invoke((string) obj4);
                case 5:
                    object obj5 = ((LogDetails.PullLogDetails) this).Item;
                    return PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<string, string>, Unit, string, string>("PullLogDetails: %s")).Invoke((string) obj5);
                // Case order in a switch has no effect. Tag 8 is listed before 6 and 7, but each
                // value still reaches only its own branch.
                case 8:
                    object obj6 = ((LogDetails.OtherLogDetails) this).Item;
                    return PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<string, string>, Unit, string, string>("OtherLogDetails: %s")).Invoke((string) obj6);
                case 6:
                    object obj7 = ((LogDetails.CameraDetails) this).Item;
                    return PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<string, string>, Unit, string, string>("CameraDetails: %s")).Invoke((string) obj7);
                case 7:
                    object obj8 = ((LogDetails.GeoRefDetails) this).Item;
                    return PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<string, string>, Unit, string, string>("GeoRefDetails: %s")).Invoke((string) obj8);
            }
        }

        /// <summary>
        /// One lowercase alias per case, each forwarding unchanged to the matching New* factory, so
        /// both spellings build identical values with the same tag.
        /// </summary>
        public static LogDetails screen(string details) => LogDetails.NewScreenLogDetails(details);
        public static LogDetails service(string details) => LogDetails.NewServiceLogDetails(details);
        public static LogDetails globalexception(string details) => LogDetails.NewGlobalExceptionLogDetails(details);
        public static LogDetails localexception(string details) => LogDetails.NewLocalExceptionLogDetails(details);
        public static LogDetails push(string details) => LogDetails.NewPushLogDetails(details);
        public static LogDetails pull(string details) => LogDetails.NewPullLogDetails(details);
        public static LogDetails other(string details) => LogDetails.NewOtherLogDetails(details);
        public static LogDetails camera(string details) => LogDetails.NewCameraDetails(details);
        public static LogDetails georef(string details) => LogDetails.NewGeoRefDetails(details);

        /// <summary>
        /// Typed equality for IEquatable. Like the structural overload it requires equal tags, but
        /// it compares payloads through SameLogDetailsItem rather than LogDetailsItemsEqual.
        /// </summary>
        public bool Equals(LogDetails obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = this._tag;
                    int tag = obj._tag;
                    if (num == tag)
                    {
                        return App.Logging.UserComparers.MobileLogComparison.SameLogDetailsItem(this, obj, null);
                    }
                    return false;
                }
                // A null obj is never equal to an existing instance.
                return false;
            }
            return object.ReferenceEquals((object) obj, (object) null);
        }

        /// <summary>
        /// Sealed. It routes any LogDetails argument to the typed Equals and returns false for null
        /// or any other type, so SameLogDetailsItem decides object equality as well.
        /// </summary>
        public override sealed bool Equals(object obj)
        {
            LogDetails logDetails = obj as LogDetails;
            if (logDetails != null)
            {
                return this.Equals(logDetails);
            }
            return false;
        }

        /// <summary>
        /// Case 0. The constructor is internal, so code outside this assembly gets instances only
        /// through the factories, and the readonly item never changes after construction.
        /// </summary>
        [Serializable]
        [CompilerGenerated]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(LogDetails.ScreenLogDetailsDebugView))]
        public class ScreenLogDetails : LogDetails
        {
            /// <summary>
            /// Read directly by ScreenLogDetailsDebugView and hidden from the debugger, so the
            /// string shows up once, through Item.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            [DebuggerNonUserCode]
            internal ScreenLogDetails(string item)
                : base(0)
            {
                this.item = item;
            }

            /// <summary>
            /// Field 0 of union case 0 in FSharp.Core's mapping, which lets F# pattern matching
            /// read the payload through this property.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case 1, shaped like ScreenLogDetails: one readonly string set by an internal constructor
        /// that passes tag 1.
        /// </summary>
        [Serializable]
        [CompilerGenerated]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(LogDetails.ServiceLogDetailsDebugView))]
        public class ServiceLogDetails : LogDetails
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            [DebuggerNonUserCode]
            internal ServiceLogDetails(string item)
                : base(1)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case 2. The constructor passes 2, which IsGlobalExceptionLogDetails and ToString's case
        /// 2 depend on.
        /// </summary>
        [Serializable]
        [CompilerGenerated]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(LogDetails.GlobalExceptionLogDetailsDebugView))]
        public class GlobalExceptionLogDetails : LogDetails
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            [DebuggerNonUserCode]
            internal GlobalExceptionLogDetails(string item)
                : base(2)
            {
                this.item = item;
            }

            [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case 3, paired with tag 3 in ToString's switch and in IsLocalExceptionLogDetails.
        /// </summary>
        [Serializable]
        [CompilerGenerated]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(LogDetails.LocalExceptionLogDetailsDebugView))]
        public class LocalExceptionLogDetails : LogDetails
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            [DebuggerNonUserCode]
            internal LocalExceptionLogDetails(string item)
                : base(3)
            {
                this.item = item;
            }

            [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case 4. Its Item is the string given to NewPushLogDetails or push.
        /// </summary>
        [Serializable]
        [CompilerGenerated]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(LogDetails.PushLogDetailsDebugView))]
        public class PushLogDetails : LogDetails
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            [DebuggerNonUserCode]
            internal PushLogDetails(string item)
                : base(4)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case 5. It holds one string and passes tag 5 to the base constructor.
        /// </summary>
        [Serializable]
        [CompilerGenerated]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(LogDetails.PullLogDetailsDebugView))]
        public class PullLogDetails : LogDetails
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            [DebuggerNonUserCode]
            internal PullLogDetails(string item)
                : base(5)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case 6, created by NewCameraDetails or camera.
        /// </summary>
        [Serializable]
        [CompilerGenerated]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(LogDetails.CameraDetailsDebugView))]
        public class CameraDetails : LogDetails
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            [DebuggerNonUserCode]
            internal CameraDetails(string item)
                : base(6)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case 7, created by NewGeoRefDetails or georef.
        /// </summary>
        [Serializable]
        [CompilerGenerated]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(LogDetails.GeoRefDetailsDebugView))]
        public class GeoRefDetails : LogDetails
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            [DebuggerNonUserCode]
            internal GeoRefDetails(string item)
                : base(7)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 7, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case 8, the last tag, so it sorts after all other cases.
        /// </summary>
        [Serializable]
        [CompilerGenerated]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(LogDetails.OtherLogDetailsDebugView))]
        public class OtherLogDetails : LogDetails
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            [DebuggerNonUserCode]
            internal OtherLogDetails(string item)
                : base(8)
            {
                this.item = item;
            }

            [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 8, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy named by ScreenLogDetails' DebuggerTypeProxy attribute. The debugger
        /// builds it around the viewed instance and lists only its Item property, since _obj is
        /// hidden.
        /// </summary>
        [CompilerGenerated]
        internal class ScreenLogDetailsDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal LogDetails.ScreenLogDetails _obj;

            [DebuggerNonUserCode]
            public ScreenLogDetailsDebugView(LogDetails.ScreenLogDetails obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Reads the internal field instead of the public Item property; both return
                    // the same stored string.
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Proxy for ServiceLogDetails, built the same way as the screen proxy above.
        /// </summary>
        [CompilerGenerated]
        internal class ServiceLogDetailsDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal LogDetails.ServiceLogDetails _obj;

            [DebuggerNonUserCode]
            public ServiceLogDetailsDebugView(LogDetails.ServiceLogDetails obj)
            {
                this._obj = obj;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Proxy for GlobalExceptionLogDetails; it only exposes the wrapped instance's string.
        /// </summary>
        [CompilerGenerated]
        internal class GlobalExceptionLogDetailsDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal LogDetails.GlobalExceptionLogDetails _obj;

            [DebuggerNonUserCode]
            public GlobalExceptionLogDetailsDebugView(LogDetails.GlobalExceptionLogDetails obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Proxy for LocalExceptionLogDetails, using the field mapping for case 3.
        /// </summary>
        [CompilerGenerated]
        internal class LocalExceptionLogDetailsDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal LogDetails.LocalExceptionLogDetails _obj;

            [DebuggerNonUserCode]
            public LocalExceptionLogDetailsDebugView(LogDetails.LocalExceptionLogDetails obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Proxy for PushLogDetails, using the field mapping for case 4.
        /// </summary>
        [CompilerGenerated]
        internal class PushLogDetailsDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal LogDetails.PushLogDetails _obj;

            [DebuggerNonUserCode]
            public PushLogDetailsDebugView(LogDetails.PushLogDetails obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Proxy for PullLogDetails, using the field mapping for case 5.
        /// </summary>
        [CompilerGenerated]
        internal class PullLogDetailsDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal LogDetails.PullLogDetails _obj;

            [DebuggerNonUserCode]
            public PullLogDetailsDebugView(LogDetails.PullLogDetails obj)
            {
                this._obj = obj;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Proxy for CameraDetails, using the field mapping for case 6.
        /// </summary>
        [CompilerGenerated]
        internal class CameraDetailsDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal LogDetails.CameraDetails _obj;

            [DebuggerNonUserCode]
            public CameraDetailsDebugView(LogDetails.CameraDetails obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Proxy for GeoRefDetails, using the field mapping for case 7.
        /// </summary>
        [CompilerGenerated]
        internal class GeoRefDetailsDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal LogDetails.GeoRefDetails _obj;

            [DebuggerNonUserCode]
            public GeoRefDetailsDebugView(LogDetails.GeoRefDetails obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 7, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Proxy for OtherLogDetails, the last case. Like the others, it holds the viewed instance
        /// in _obj and shows only its string.
        /// </summary>
        [CompilerGenerated]
        internal class OtherLogDetailsDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal LogDetails.OtherLogDetails _obj;

            [DebuggerNonUserCode]
            public OtherLogDetailsDebugView(LogDetails.OtherLogDetails obj)
            {
                this._obj = obj;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 8, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }
    }
}
