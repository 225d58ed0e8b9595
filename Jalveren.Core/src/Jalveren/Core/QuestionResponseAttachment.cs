/*
 * Models an answer's attachment as a value with two cases: a Photo that wraps a
 * QuestionResponsePhotoAttachment, or a single shared NoAttachment instance. Callers create values
 * through NewPhoto and the NoAttachment property, and test the case with IsPhoto, IsNoAttachment
 * or Tag. Equality, hashing and ordering each compare the case first and only then defer to the
 * wrapped photo record, whose members compare file names. ToString and the debugger display both
 * format values with the F# structured %A printer.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.SumType)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public abstract class QuestionResponseAttachment : IEquatable<QuestionResponseAttachment>, IStructuralEquatable, IComparable<QuestionResponseAttachment>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// Created once and returned by every NoAttachment read. The case carries no data, so all
    /// NoAttachment values share this one reference.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly QuestionResponseAttachment _unique_NoAttachment = new QuestionResponseAttachment._NoAttachment();

    /// <summary>
    /// This is the only constructor and it is internal, so code outside the assembly cannot derive
    /// new cases. Values come from NewPhoto and NoAttachment.
    /// </summary>
    [DebuggerNonUserCode]
    internal QuestionResponseAttachment()
    {
    }

    /// <summary>
    /// Each call allocates a new Photo. Unlike NoAttachment, two Photos holding equal records are
    /// different references, so compare them with Equals.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static QuestionResponseAttachment NewPhoto(QuestionResponsePhotoAttachment item)
    {
      return (QuestionResponseAttachment) new QuestionResponseAttachment.Photo(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPhoto
    {
      [DebuggerNonUserCode] get
      {
        return this is QuestionResponseAttachment.Photo;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static QuestionResponseAttachment NoAttachment
    {
      // Returns the shared instance, so a NoAttachment value can also be recognised by reference.
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get
      {
        return QuestionResponseAttachment._unique_NoAttachment;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsNoAttachment
    {
      [DebuggerNonUserCode] get
      {
        return this is QuestionResponseAttachment._NoAttachment;
      }
    }

    /// <summary>
    /// Numbers the cases 1 for NoAttachment and 0 for everything else, which here is the Photo
    /// case.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
      [DebuggerNonUserCode] get
      {
        if (this is QuestionResponseAttachment._NoAttachment)
          return 1;
        return 0;
      }
    }

    /// <summary>
    /// Backs the DebuggerDisplay attributes on this type and on both cases. It uses the same F# %A
    /// printer as ToString but with the 0.8 flags added to the format.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
      return (object) ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<QuestionResponseAttachment, string>>(new PrintfFormat<FSharpFunc<QuestionResponseAttachment, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    public override string ToString()
    {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<QuestionResponseAttachment, string>>(new PrintfFormat<FSharpFunc<QuestionResponseAttachment, string>, Unit, string, string, QuestionResponseAttachment>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders null first, then by case, then by photo record. num1 and num2 are 1 for NoAttachment
    /// and 0 for Photo, so Photo against NoAttachment gives 0 - 1 = -1, and Photos sort before
    /// NoAttachment. Two NoAttachment values compare as 0.
    /// </summary>
    public int CompareTo(QuestionResponseAttachment obj)
    {
      if ((object) this != null)
      {
        if ((object) obj != null)
        {
          int num1 = this is QuestionResponseAttachment._NoAttachment ? 1 : 0;
          int num2 = obj is QuestionResponseAttachment._NoAttachment ? 1 : 0;
          if (num1 == num2)
          {
            if ((object) this is QuestionResponseAttachment.Photo)
            {
              QuestionResponseAttachment.Photo photo1 = (QuestionResponseAttachment.Photo) this;
              // Equal case flags, together with this being a Photo, mean obj is a Photo too, so
              // this cast cannot fail.
              QuestionResponseAttachment.Photo photo2 = (QuestionResponseAttachment.Photo) obj;
              IComparer genericComparer = LanguagePrimitives.GenericComparer;
              QuestionResponsePhotoAttachment photoAttachment1 = photo1.item;
              QuestionResponsePhotoAttachment photoAttachment2 = photo2.item;
              // The photo record ends in an ordinal comparison of the two file names.
              return photoAttachment1.CompareTo((object) photoAttachment2, genericComparer);
            }
            else
              return 0;
          }
          else
            return num1 - num2;
        }
        else
          return 1;
      }
      else
      {
        if (obj != null)
          return -1;
        return 0;
      }
    }

    /// <summary>
    /// A non-null argument of any other type makes the cast throw InvalidCastException. A null
    /// argument passes through and sorts below this.
    /// </summary>
    public int CompareTo(object obj)
    {
      return this.CompareTo((QuestionResponseAttachment) obj);
    }

    /// <summary>
    /// Uses the same ordering as the typed CompareTo, but passes the caller's comparer down to the
    /// photo record instead of the F# generic comparer.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      QuestionResponseAttachment responseAttachment = (QuestionResponseAttachment) obj;
      if ((object) this != null)
      {
        if ((QuestionResponseAttachment) obj != null)
        {
          int num1 = this is QuestionResponseAttachment._NoAttachment ? 1 : 0;
          int num2 = responseAttachment is QuestionResponseAttachment._NoAttachment ? 1 : 0;
          if (num1 == num2)
          {
            if ((object) this is QuestionResponseAttachment.Photo)
            {
              QuestionResponseAttachment.Photo photo1 = (QuestionResponseAttachment.Photo) this;
              QuestionResponseAttachment.Photo photo2 = (QuestionResponseAttachment.Photo) (object) responseAttachment;
              QuestionResponsePhotoAttachment photoAttachment1 = photo1.item;
              QuestionResponsePhotoAttachment photoAttachment2 = photo2.item;
              return photoAttachment1.CompareTo((object) photoAttachment2, comp);
            }
            else
              return 0;
          }
          else
            return num1 - num2;
        }
        else
          return 1;
      }
      else
      {
        if ((QuestionResponseAttachment) obj != null)
          return -1;
        return 0;
      }
    }

    /// <summary>
    /// For a Photo, num2 is 0, so the shift term (0 &lt;&lt; 6) + (0 &gt;&gt; 2) adds nothing and
    /// the hash is -1640531527 plus the record's hash. For example, a record hash of 10 gives
    /// -1640531517.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if ((object) this != null)
      {
        if ((object) this is QuestionResponseAttachment.Photo)
        {
          QuestionResponseAttachment.Photo photo = (QuestionResponseAttachment.Photo) this;
          int num2 = 0;
          IEqualityComparer comp1 = comp;
          int num3 = -1640531527 + (photo.item.GetHashCode(comp1) + ((num2 << 6) + (num2 >> 2)));
          return num3;
        }
        else
        {
          QuestionResponseAttachment responseAttachment = this;
          // For NoAttachment the flag is 1, so every NoAttachment value hashes to 1.
          int num2 = responseAttachment is QuestionResponseAttachment._NoAttachment ? 1 : 0;
          return num2;
        }
      }
      else
        return 0;
    }

    /// <summary>
    /// Sealed, so both cases hash through the structural path with the F# generic equality
    /// comparer, matching the sealed Equals override.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// An argument that is not a QuestionResponseAttachment is simply unequal here. By contrast,
    /// CompareTo(object, IComparer) casts such an argument and throws.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      if ((object) this != null)
      {
        QuestionResponseAttachment responseAttachment = obj as QuestionResponseAttachment;
        if (responseAttachment != null)
        {
          int num1 = this is QuestionResponseAttachment._NoAttachment ? 1 : 0;
          int num2 = responseAttachment is QuestionResponseAttachment._NoAttachment ? 1 : 0;
          if (num1 == num2)
          {
            if ((object) this is QuestionResponseAttachment.Photo)
            {
              QuestionResponseAttachment.Photo photo1 = (QuestionResponseAttachment.Photo) this;
              QuestionResponseAttachment.Photo photo2 = (QuestionResponseAttachment.Photo) (object) responseAttachment;
              QuestionResponsePhotoAttachment photoAttachment1 = photo1.item;
              QuestionResponsePhotoAttachment photoAttachment2 = photo2.item;
              return photoAttachment1.Equals((object) photoAttachment2, comp);
            }
            else
              return true;
          }
          else
            return false;
        }
        else
          return false;
      }
      else
        return obj == null;
    }

    /// <summary>
    /// Uses the same case test as the comparer overload. Two Photos are then compared with the
    /// record's own Equals, which compares file names with string.Equals.
    /// </summary>
    public bool Equals(QuestionResponseAttachment obj)
    {
      if ((object) this != null)
      {
        if ((object) obj != null)
        {
          int num1 = this is QuestionResponseAttachment._NoAttachment ? 1 : 0;
          int num2 = obj is QuestionResponseAttachment._NoAttachment ? 1 : 0;
          if (num1 == num2)
          {
            if ((object) this is QuestionResponseAttachment.Photo)
            {
              QuestionResponseAttachment.Photo photo1 = (QuestionResponseAttachment.Photo) this;
              QuestionResponseAttachment.Photo photo2 = (QuestionResponseAttachment.Photo) obj;
              return photo1.item.Equals(photo2.item);
            }
            else
              return true;
          }
          else
            return false;
        }
        else
          return false;
      }
      else
        return obj == null;
    }

    /// <summary>
    /// Only a QuestionResponseAttachment argument reaches the typed Equals. A null argument or one
    /// of any other type gives false.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      QuestionResponseAttachment responseAttachment = obj as QuestionResponseAttachment;
      if (responseAttachment != null)
        return this.Equals(responseAttachment);
      else
        return false;
    }

    /// <summary>
    /// Holds one photo record. Item exposes it read-only, and PhotoDebugView shows the same field
    /// in the debugger.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof (QuestionResponseAttachment.PhotoDebugView))]
    public class Photo : QuestionResponseAttachment
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly QuestionResponsePhotoAttachment item;

      [DebuggerNonUserCode]
      internal Photo(QuestionResponsePhotoAttachment item)
      {
        this.item = item;
      }

      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      public QuestionResponsePhotoAttachment Item
      {
        [DebuggerNonUserCode] get
        {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Internal, so code outside the assembly reaches this case only through NoAttachment,
    /// IsNoAttachment and Tag.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof (QuestionResponseAttachment.NoAttachmentDebugView))]
    [SpecialName]
    internal class _NoAttachment : QuestionResponseAttachment
    {
      [DebuggerNonUserCode]
      internal _NoAttachment()
      {
      }
    }

    /// <summary>
    /// Debugger proxy for Photo. It exposes Item so the debugger shows the wrapped record, while
    /// the raw field stays hidden by DebuggerBrowsable Never.
    /// </summary>
    [SpecialName]
    internal class PhotoDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal QuestionResponseAttachment.Photo _obj;

      [DebuggerNonUserCode]
      public PhotoDebugView(QuestionResponseAttachment.Photo obj)
      {
        this._obj = obj;
      }

      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      public QuestionResponsePhotoAttachment Item
      {
        [DebuggerNonUserCode] get
        {
          return this._obj.item;
        }
      }
    }

    /// <summary>
    /// Proxy for the empty case. It holds the instance but exposes no members, since the case has
    /// no data.
    /// </summary>
    [SpecialName]
    internal class NoAttachmentDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal QuestionResponseAttachment._NoAttachment _obj;

      [DebuggerNonUserCode]
      public NoAttachmentDebugView(QuestionResponseAttachment._NoAttachment obj)
      {
        this._obj = obj;
      }
    }
  }
}
