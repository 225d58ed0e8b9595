/*
 * Holds the file name of a photo attached to a question response and exposes it read-only through
 * FileName. Equality, hashing and ordering all depend on that one string: ordering uses ordinal
 * comparison, equality uses string.Equals, and hashing uses the string's hash.
 * QuestionResponseAttachment calls these members when it compares, equates or hashes its Photo
 * case.
 */
using System;
using System.Diagnostics;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class QuestionResponsePhotoAttachment : IEquatable<QuestionResponsePhotoAttachment>, IStructuralEquatable, IComparable<QuestionResponsePhotoAttachment>, IComparable, IStructuralComparable
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string fileName;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string FileName
    {
      get
      {
        return this.fileName;
      }
    }

    /// <summary>
    /// Stores the name as given. A null name is accepted, and the equality, hashing and ordering
    /// members each handle it.
    /// </summary>
    public QuestionResponsePhotoAttachment(string fileName)
    {
      this.fileName = fileName;
    }

    public override string ToString()
    {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<QuestionResponsePhotoAttachment, string>>(new PrintfFormat<FSharpFunc<QuestionResponsePhotoAttachment, string>, Unit, string, string, QuestionResponsePhotoAttachment>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Ordinal comparison sorts by UTF-16 code units, so "B.jpg" comes before "a.jpg". A null name
    /// sorts before any non-null one, and a null argument sorts below this.
    /// </summary>
    public int CompareTo(QuestionResponsePhotoAttachment obj)
    {
      if ((object) this != null)
      {
        if ((object) obj != null)
        {
          IComparer genericComparer = LanguagePrimitives.GenericComparer;
          return string.CompareOrdinal(this.fileName, obj.fileName);
        }
        else
          return 1;
      }
      else
      {
        if ((object) obj != null)
          return -1;
        return 0;
      }
    }

    public int CompareTo(object obj)
    {
      return this.CompareTo((QuestionResponsePhotoAttachment) obj);
    }

    /// <summary>
    /// A non-null argument of another type makes the cast throw. The result comes from
    /// string.CompareOrdinal on the two file names.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      QuestionResponsePhotoAttachment photoAttachment = (QuestionResponsePhotoAttachment) obj;
      if ((object) this != null)
      {
        if ((QuestionResponsePhotoAttachment) obj != null)
          return string.CompareOrdinal(this.fileName, photoAttachment.fileName);
        else
          return 1;
      }
      else
      {
        if ((QuestionResponsePhotoAttachment) obj != null)
          return -1;
        return 0;
      }
    }

    /// <summary>
    /// num1 is 0, so the shift term adds nothing. The hash is -1640531527 plus the name's string
    /// hash, or exactly -1640531527 when the name is null.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if ((object) this != null)
      {
        int num1 = 0;
        int num2 = -1640531527;
        string str = this.fileName;
        int num3 = str != null ? str.GetHashCode() : 0;
        int num4 = num2 + (num3 + ((num1 << 6) + (num1 >> 2)));
        return num4;
      }
      else
        return 0;
    }

    public sealed override int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Returns false rather than throwing for an argument of another type. Two records with null
    /// names count as equal.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      if ((object) this != null)
      {
        QuestionResponsePhotoAttachment photoAttachment = obj as QuestionResponsePhotoAttachment;
        if (photoAttachment != null)
          return string.Equals(this.fileName, photoAttachment.fileName);
        else
          return false;
      }
      else
        return obj == null;
    }

    public bool Equals(QuestionResponsePhotoAttachment obj)
    {
      if ((object) this != null)
      {
        if ((object) obj != null)
          return string.Equals(this.fileName, obj.fileName);
        else
          return false;
      }
      else
        return obj == null;
    }

    public sealed override bool Equals(object obj)
    {
      QuestionResponsePhotoAttachment photoAttachment = obj as QuestionResponsePhotoAttachment;
      if (photoAttachment != null)
        return this.Equals(photoAttachment);
      else
        return false;
    }
  }
}
