/*
 * Orders ListSurveyItem values in three chained stages and also provides a hash and two equality
 * checks over their fields. CompareHead checks the first four fields and hands off to
 * CompareMiddle, which hands off to CompareTail. Each stage returns as soon as a field differs, so
 * later stages run only on ties. CompareObjectHead takes the same route through
 * CompareObjectMiddle and CompareObjectTail, but the first two of these return a positive incoming
 * n unchanged. HashWithComparer folds fifteen fields into one int, and the equality methods walk
 * nested field checks. All methods are static, keep no state and only read the items they are
 * given.
 */
using System;
using System.Collections;

using Microsoft.FSharp.Core;

namespace Jalveren.Core.Mobile {
  /// <summary>
  /// Orders entries field by field: category, subCategory, status, enforceGeoLocationCapture, then selectionOfLocationOnMobileEnabled, creationOfLocationOnMobileEnabled, selectionOfRespondentOnMobileEnabled, then creationOfRespondentOnMobileEnabled, routeLabel, respondentLabel, locationLabel, isAssignedToScout. The
  /// first field that differs decides the result. Booleans sort false before true, and strings use
  /// ordinal order with null before any non-null value.
  /// </summary>
  internal static class ListSurveyItemComparison {
    /// <summary>
    /// Last stage of the ordering, reached from CompareMiddle only after every earlier field tied.
    /// It returns the first non-zero result among creationOfRespondentOnMobileEnabled, routeLabel,
    /// respondentLabel, locationLabel and isAssignedToScout, or 0 when all five match. The Unit
    /// argument is never read.
    /// </summary>
    internal static int CompareTail(ListSurveyItem @this, ListSurveyItem @obj, Unit unitVar) {
      // result carries each field's outcome into the shared early-exit checks that follow that
      // field's block.
      int result;
      {System.Boolean left = @this.creationOfRespondentOnMobileEnabled;
      System.Boolean right = @obj.creationOfRespondentOnMobileEnabled;
      // Booleans are mapped to 0 and 1, so false on the left with true on the right gives -1, the
      // reverse gives 1, and equal values give 0.
      if ((left ? 1 : 0) < (right ? 1 : 0)) {
        result = -1;
      } else {
        result = (left ? 1 : 0) > (right ? 1 : 0) ? 1 : 0;
      }
      }

      // Any non-zero result ends the comparison here. The two checks return the same value, and
      // only a 0 lets the next field be examined.
      if (result < 0) {
        return result;
      }
      if (result > 0) {
        return result;
      }
      {System.String left = @this.routeLabel;
      System.String right = @obj.routeLabel;
      // A reference check comes first, so the same instance or two nulls count as equal without a
      // character scan. Otherwise a lone null sorts first, so null against "A" gives -1 and "A"
      // against null gives 1.
      if ((System.Object) left == (System.Object) right) {
        result = 0;
      } else {
        if (((System.Object) left) == null) {
          result = -1;
        } else {
          if (((System.Object) right) == null) {
            result = 1;
          } else {
            // CompareOrdinal compares UTF-16 code units, so "B" sorts before "a" and case is not
            // folded. Its result is returned as given, so callers should rely on its sign, not on
            // it being exactly -1 or 1.
            result = System.String.CompareOrdinal(left, right);
          }
        }
      }
      }

      if (result < 0) {
        return result;
      }
      if (result > 0) {
        return result;
      }
      {System.String left = @this.respondentLabel;
      System.String right = @obj.respondentLabel;
      if ((System.Object) left == (System.Object) right) {
        result = 0;
      } else {
        if (((System.Object) left) == null) {
          result = -1;
        } else {
          if (((System.Object) right) == null) {
            result = 1;
          } else {
            result = System.String.CompareOrdinal(left, right);
          }
        }
      }
      }

      if (result < 0) {
        return result;
      }
      if (result > 0) {
        return result;
      }
      {System.String left = @this.locationLabel;
      System.String right = @obj.locationLabel;
      if ((System.Object) left == (System.Object) right) {
        result = 0;
      } else {
        if (((System.Object) left) == null) {
          result = -1;
        } else {
          if (((System.Object) right) == null) {
            result = 1;
          } else {
            result = System.String.CompareOrdinal(left, right);
          }
        }
      }
      }

      if (result < 0) {
        return result;
      }
      if (result > 0) {
        return result;
      }
      {System.Boolean left = @this.isAssignedToScout;
      System.Boolean right = @obj.isAssignedToScout;
      // The last field returns directly instead of storing into result, because no field follows
      // it.
      if ((left ? 1 : 0) < (right ? 1 : 0)) {
        return -1;
      }
      return (left ? 1 : 0) > (right ? 1 : 0) ? 1 : 0;
      }

    }
    /// <summary>
    /// Second part of the ordering, covering selectionOfLocationOnMobileEnabled, creationOfLocationOnMobileEnabled and selectionOfRespondentOnMobileEnabled. CompareHead calls it only once category
    /// through enforceGeoLocationCapture are all equal, and it hands off to CompareTail on a tie.
    /// </summary>
    internal static int CompareMiddle(ListSurveyItem @this, ListSurveyItem @obj, Unit unitVar) {
      int result;
      {System.Boolean left = @this.selectionOfLocationOnMobileEnabled;
      // selectionOfLocationOnMobileEnabled is the fifth field of the full ordering and uses the
      // same 0/1 mapping as every other flag.
      System.Boolean right = @obj.selectionOfLocationOnMobileEnabled;
      if ((left ? 1 : 0) < (right ? 1 : 0)) {
        result = -1;
      } else {
        result = (left ? 1 : 0) > (right ? 1 : 0) ? 1 : 0;
      }
      }

      if (result < 0) {
        return result;
      }
      if (result > 0) {
        return result;
      }
      {System.Boolean left = @this.creationOfLocationOnMobileEnabled;
      System.Boolean right = @obj.creationOfLocationOnMobileEnabled;
      if ((left ? 1 : 0) < (right ? 1 : 0)) {
        result = -1;
      } else {
        result = (left ? 1 : 0) > (right ? 1 : 0) ? 1 : 0;
      }
      }

      if (result < 0) {
        return result;
      }
      if (result > 0) {
        return result;
      }
      {System.Boolean left = @this.selectionOfRespondentOnMobileEnabled;
      System.Boolean right = @obj.selectionOfRespondentOnMobileEnabled;
      if ((left ? 1 : 0) < (right ? 1 : 0)) {
        result = -1;
      } else {
        result = (left ? 1 : 0) > (right ? 1 : 0) ? 1 : 0;
      }
      }

      if (result < 0) {
        return result;
      }
      if (result > 0) {
        return result;
      }
      // All three flags tie, so the decision moves on to CompareTail. The Unit is passed as null
      // and is not read there.
      return CompareTail(@this, @obj, null);
    }
    /// <summary>
    /// Entry point of the ordering, covering category, subCategory, status and enforceGeoLocationCapture. The unused Unit argument is passed
    /// as null by every caller shown.
    /// </summary>
    internal static int CompareHead(ListSurveyItem @this, ListSurveyItem @obj, Unit unitVar) {
      int result;
      {System.String left = @this.category;
      System.String right = @obj.category;
      // Same null-first rule as in CompareTail. For example, a category of null against "Health"
      // returns -1 at once, and subCategory is never looked at.
      if ((System.Object) left == (System.Object) right) {
        result = 0;
      } else {
        if (((System.Object) left) == null) {
          result = -1;
        } else {
          if (((System.Object) right) == null) {
            result = 1;
          } else {
            result = System.String.CompareOrdinal(left, right);
          }
        }
      }
      }

      if (result < 0) {
        return result;
      }
      if (result > 0) {
        return result;
      }
      {System.String left = @this.subCategory;
      System.String right = @obj.subCategory;
      if ((System.Object) left == (System.Object) right) {
        result = 0;
      } else {
        if (((System.Object) left) == null) {
          result = -1;
        } else {
          if (((System.Object) right) == null) {
            result = 1;
          } else {
            result = System.String.CompareOrdinal(left, right);
          }
        }
      }
      }

      if (result < 0) {
        return result;
      }
      if (result > 0) {
        return result;
      }
      {System.String left = @this.status;
      System.String right = @obj.status;
      if ((System.Object) left == (System.Object) right) {
        result = 0;
      } else {
        if (((System.Object) left) == null) {
          result = -1;
        } else {
          if (((System.Object) right) == null) {
            result = 1;
          } else {
            result = System.String.CompareOrdinal(left, right);
          }
        }
      }
      }

      if (result < 0) {
        return result;
      }
      if (result > 0) {
        return result;
      }
      {System.Boolean left = @this.enforceGeoLocationCapture;
      System.Boolean right = @obj.enforceGeoLocationCapture;
      if ((left ? 1 : 0) < (right ? 1 : 0)) {
        result = -1;
      } else {
        result = (left ? 1 : 0) > (right ? 1 : 0) ? 1 : 0;
      }
      }

      if (result < 0) {
        return result;
      }
      if (result > 0) {
        return result;
      }
      // Reached only when category, subCategory, status and enforceGeoLocationCapture all tie.
      return CompareMiddle(@this, @obj, null);
    }
    /// <summary>
    /// Gives the same ordering over creationOfRespondentOnMobileEnabled through isAssignedToScout as CompareTail. The difference is that string
    /// nulls are left to String.CompareOrdinal.
    /// </summary>
    internal static int CompareObjectTail(ListSurveyItem @this, ListSurveyItem @objTemp, Unit unitVar) {
      int result;
      {System.Boolean left = @this.creationOfRespondentOnMobileEnabled;
      System.Boolean right = @objTemp.creationOfRespondentOnMobileEnabled;
      if ((left ? 1 : 0) < (right ? 1 : 0)) {
        result = -1;
      } else {
        result = (left ? 1 : 0) > (right ? 1 : 0) ? 1 : 0;
      }
      }

      if (result < 0) {
        return result;
      }
      if (result > 0) {
        return result;
      }
      // String fields go straight to CompareOrdinal, without the reference check and explicit null
      // branches used in CompareTail. For two non-null strings the result is the same as in
      // CompareTail.
      result = System.String.CompareOrdinal(@this.routeLabel, @objTemp.routeLabel);
      if (result < 0) {
        return result;
      }
      if (result > 0) {
        return result;
      }
      result = System.String.CompareOrdinal(@this.respondentLabel, @objTemp.respondentLabel);
      if (result < 0) {
        return result;
      }
      if (result > 0) {
        return result;
      }
      result = System.String.CompareOrdinal(@this.locationLabel, @objTemp.locationLabel);
      if (result < 0) {
        return result;
      }
      if (result > 0) {
        return result;
      }
      {System.Boolean left = @this.isAssignedToScout;
      System.Boolean right = @objTemp.isAssignedToScout;
      if ((left ? 1 : 0) < (right ? 1 : 0)) {
        return -1;
      }
      // As in CompareTail, the final flag returns directly, and a full match yields 0.
      return (left ? 1 : 0) > (right ? 1 : 0) ? 1 : 0;
      }

    }
    /// <summary>
    /// Middle stage of the variant chain, called only from CompareObjectHead with the
    /// enforceGeoLocationCapture result as n. The head has already returned on a negative result,
    /// so n arrives here as 0 or 1.
    /// </summary>
    internal static int CompareObjectMiddle(ListSurveyItem @this, ListSurveyItem @objTemp, int n, Unit unitVar) {
      // Same rule as in CompareObjectHead: a positive n from the caller wins, and anything else
      // falls through to compare selectionOfLocationOnMobileEnabled onward.
      if (n > 0) {
        return n;
      }
      int result;
      {System.Boolean left = @this.selectionOfLocationOnMobileEnabled;
      System.Boolean right = @objTemp.selectionOfLocationOnMobileEnabled;
      if ((left ? 1 : 0) < (right ? 1 : 0)) {
        result = -1;
      } else {
        result = (left ? 1 : 0) > (right ? 1 : 0) ? 1 : 0;
      }
      }

      if (result < 0) {
        return result;
      }
      if (result > 0) {
        return result;
      }
      {System.Boolean left = @this.creationOfLocationOnMobileEnabled;
      System.Boolean right = @objTemp.creationOfLocationOnMobileEnabled;
      if ((left ? 1 : 0) < (right ? 1 : 0)) {
        result = -1;
      } else {
        result = (left ? 1 : 0) > (right ? 1 : 0) ? 1 : 0;
      }
      }

      if (result < 0) {
        return result;
      }
      if (result > 0) {
        return result;
      }
      {System.Boolean left = @this.selectionOfRespondentOnMobileEnabled;
      System.Boolean right = @objTemp.selectionOfRespondentOnMobileEnabled;
      if ((left ? 1 : 0) < (right ? 1 : 0)) {
        result = -1;
      } else {
        result = (left ? 1 : 0) > (right ? 1 : 0) ? 1 : 0;
      }
      }

      if (result < 0) {
        return result;
      }
      if (result > 0) {
        return result;
      }
      // On a full tie of the three flags, the rest is decided by CompareObjectTail and its direct
      // CompareOrdinal calls.
      return CompareObjectTail(@this, @objTemp, null);
    }
    /// <summary>
    /// Variant entry point that takes an extra int n. Apart from the early return on a positive n,
    /// it orders the first four fields exactly as CompareHead does, then hands off through
    /// CompareObjectMiddle.
    /// </summary>
    internal static int CompareObjectHead(ListSurveyItem @this, ListSurveyItem @objTemp, int n, Unit unitVar) {
      int result;
      // Only a positive n ends the comparison early. A zero or negative n is ignored, and the
      // comparison starts again from category.
      if (n > 0) {
        return n;
      }
      {System.String left = @this.category;
      System.String right = @objTemp.category;
      if ((System.Object) left == (System.Object) right) {
        result = 0;
      } else {
        if (((System.Object) left) == null) {
          result = -1;
        } else {
          if (((System.Object) right) == null) {
            result = 1;
          } else {
            result = System.String.CompareOrdinal(left, right);
          }
        }
      }
      }

      if (result < 0) {
        return result;
      }
      if (result > 0) {
        return result;
      }
      {System.String left = @this.subCategory;
      System.String right = @objTemp.subCategory;
      if ((System.Object) left == (System.Object) right) {
        result = 0;
      } else {
        if (((System.Object) left) == null) {
          result = -1;
        } else {
          if (((System.Object) right) == null) {
            result = 1;
          } else {
            result = System.String.CompareOrdinal(left, right);
          }
        }
      }
      }

      if (result < 0) {
        return result;
      }
      if (result > 0) {
        return result;
      }
      {System.String left = @this.status;
      System.String right = @objTemp.status;
      if ((System.Object) left == (System.Object) right) {
        result = 0;
      } else {
        if (((System.Object) left) == null) {
          result = -1;
        } else {
          if (((System.Object) right) == null) {
            result = 1;
          } else {
            result = System.String.CompareOrdinal(left, right);
          }
        }
      }
      }

      if (result < 0) {
        return result;
      }
      if (result > 0) {
        return result;
      }
      {System.Boolean left = @this.enforceGeoLocationCapture;
      System.Boolean right = @objTemp.enforceGeoLocationCapture;
      if ((left ? 1 : 0) < (right ? 1 : 0)) {
        result = -1;
      } else {
        result = (left ? 1 : 0) > (right ? 1 : 0) ? 1 : 0;
      }
      // Unlike the earlier fields, a positive result is not returned here. It is passed on as n,
      // and CompareObjectMiddle returns it at once. For example, enforceGeoLocationCapture true
      // against false gives 1, which comes back unchanged, while 0 lets the middle stage compare
      // its flags.
      if (result < 0) {
        return result;
      }
      return CompareObjectMiddle(@this, @objTemp, result, null);
      }

    }
    /// <summary>
    /// The hash also covers id, name and intro, which none of the comparison or equality methods here
    /// read. Only id goes through comp; every string uses its own GetHashCode.
    /// </summary>
    internal static int HashWithComparer(IEqualityComparer comp, ListSurveyItem @this, Unit unitVar) {
      // Starting from 0 makes the first mix term (hash << 6) + (hash >> 2) equal to 0, as in the
      // worked example below. The >> is an arithmetic shift, so a negative running hash keeps its
      // sign bit.
      int hash = 0;
      // Fields are folded in reverse order, from isAssignedToScout back to id, and each step shifts the running
      // hash before adding the next value. Int arithmetic here is unchecked, so overflow wraps
      // instead of throwing. For example, with hash 0 and isAssignedToScout true, the first step gives
      // -1640531527 + 1 + 0 = -1640531526.
      hash = -1640531527 + ((@this.isAssignedToScout ? 1 : 0) + ((hash << 6) + (hash >> 2)));
      // A null string contributes 0 before mixing, so null and any string whose GetHashCode is 0
      // add the same value at this step.
      System.String text = @this.locationLabel;
      int textHash;
      if (text != null) {
        textHash = text.GetHashCode();
      } else {
        textHash = 0;
      }
      // Each string step uses the same shift-and-add mix as the boolean steps, so field order
      // affects the result. Swapping the contents of two labels generally gives a different hash.
      hash = -1640531527 + (textHash + ((hash << 6) + (hash >> 2)));
      text = @this.respondentLabel;
      if (text != null) {
        textHash = text.GetHashCode();
      } else {
        textHash = 0;
      }
      hash = -1640531527 + (textHash + ((hash << 6) + (hash >> 2)));
      text = @this.routeLabel;
      if (text != null) {
        textHash = text.GetHashCode();
      } else {
        textHash = 0;
      }
      hash = -1640531527 + (textHash + ((hash << 6) + (hash >> 2)));
      // Each of the five flags adds only 0 or 1 before the mix, so one flick of a flag changes the
      // running value by a small amount that later steps spread out.
      hash = -1640531527 + ((@this.creationOfRespondentOnMobileEnabled ? 1 : 0) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((@this.selectionOfRespondentOnMobileEnabled ? 1 : 0) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((@this.creationOfLocationOnMobileEnabled ? 1 : 0) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((@this.selectionOfLocationOnMobileEnabled ? 1 : 0) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((@this.enforceGeoLocationCapture ? 1 : 0) + ((hash << 6) + (hash >> 2)));
      // The text fields after the flags follow the comparison order in reverse: status,
      // subCategory, then category.
      text = @this.status;
      if (text != null) {
        textHash = text.GetHashCode();
      } else {
        textHash = 0;
      }
      hash = -1640531527 + (textHash + ((hash << 6) + (hash >> 2)));
      text = @this.subCategory;
      if (text != null) {
        textHash = text.GetHashCode();
      } else {
        textHash = 0;
      }
      hash = -1640531527 + (textHash + ((hash << 6) + (hash >> 2)));
      text = @this.category;
      if (text != null) {
        textHash = text.GetHashCode();
      } else {
        textHash = 0;
      }
      hash = -1640531527 + (textHash + ((hash << 6) + (hash >> 2)));
      text = @this.intro;
      if (text != null) {
        textHash = text.GetHashCode();
      } else {
        textHash = 0;
      }
      hash = -1640531527 + (textHash + ((hash << 6) + (hash >> 2)));
      text = @this.name;
      if (text != null) {
        textHash = text.GetHashCode();
      } else {
        textHash = 0;
      }
      hash = -1640531527 + (textHash + ((hash << 6) + (hash >> 2)));
      // id is folded in last, so its hash enters the final step unshifted. comp is consulted for
      // this step alone.
      System.Guid guid = @this.id;
      int guidHash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Guid>(comp, guid);
      hash = -1640531527 + (guidHash + ((hash << 6) + (hash >> 2)));
      return hash;
    }
    /// <summary>
    /// Compares enforceGeoLocationCapture through isAssignedToScout, stopping at the first field that differs. category, subCategory, status and the
    /// hashed-only fields are not examined here.
    /// </summary>
    internal static bool EqualsFromFlags(ListSurveyItem @this, ListSurveyItem that, Unit unitVar) {
      // Booleans are tested first, from enforceGeoLocationCapture through
      // creationOfRespondentOnMobileEnabled, and the first mismatch returns false.
      if (@this.enforceGeoLocationCapture == that.enforceGeoLocationCapture) {
        if (@this.selectionOfLocationOnMobileEnabled == that.selectionOfLocationOnMobileEnabled) {
          if (@this.creationOfLocationOnMobileEnabled == that.creationOfLocationOnMobileEnabled) {
            if (@this.selectionOfRespondentOnMobileEnabled == that.selectionOfRespondentOnMobileEnabled) {
              if (@this.creationOfRespondentOnMobileEnabled == that.creationOfRespondentOnMobileEnabled) {
                // The static String.Equals compares ordinally. Two nulls are equal, and null
                // against a non-null string is unequal, so no null checks are needed here.
                if (System.String.Equals(@this.routeLabel, that.routeLabel)) {
                  if (System.String.Equals(@this.respondentLabel, that.respondentLabel)) {
                    if (System.String.Equals(@this.locationLabel, that.locationLabel)) {
                      // Every earlier field matched, so isAssignedToScout alone decides the
                      // result.
                      return @this.isAssignedToScout == that.isAssignedToScout;
                    } else {
                      return false;
                    }
                  } else {
                    return false;
                  }
                } else {
                  return false;
                }
              } else {
                return false;
              }
            } else {
              return false;
            }
          } else {
            return false;
          }
        } else {
          return false;
        }
      } else {
        return false;
      }
    }
    /// <summary>
    /// Same chain as EqualsFromFlags, with status checked first.
    /// </summary>
    internal static bool EqualsFromText(ListSurveyItem @this, ListSurveyItem @obj, Unit unitVar) {
      // status gets the same null handling, so two items whose status is null in both still go on
      // to the flag checks.
      if (System.String.Equals(@this.status, @obj.status)) {
        if (@this.enforceGeoLocationCapture == @obj.enforceGeoLocationCapture) {
          if (@this.selectionOfLocationOnMobileEnabled == @obj.selectionOfLocationOnMobileEnabled) {
            if (@this.creationOfLocationOnMobileEnabled == @obj.creationOfLocationOnMobileEnabled) {
              if (@this.selectionOfRespondentOnMobileEnabled == @obj.selectionOfRespondentOnMobileEnabled) {
                if (@this.creationOfRespondentOnMobileEnabled == @obj.creationOfRespondentOnMobileEnabled) {
                  if (System.String.Equals(@this.routeLabel, @obj.routeLabel)) {
                    if (System.String.Equals(@this.respondentLabel, @obj.respondentLabel)) {
                      if (System.String.Equals(@this.locationLabel, @obj.locationLabel)) {
                        // Reached only when status, all five flags and the three labels matched,
                        // so isAssignedToScout alone decides.
                        return @this.isAssignedToScout == @obj.isAssignedToScout;
                      } else {
                        return false;
                      }
                    } else {
                      return false;
                    }
                  } else {
                    return false;
                  }
                } else {
                  return false;
                }
              } else {
                return false;
              }
            } else {
              return false;
            }
          } else {
            return false;
          }
        } else {
          return false;
        }
      } else {
        return false;
      }
    }
  }
}
