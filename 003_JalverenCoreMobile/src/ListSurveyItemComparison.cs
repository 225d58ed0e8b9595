using System;
using System.Collections;

using Microsoft.FSharp.Core;

namespace Jalveren.Core.Mobile {
  /// <summary>
  /// Orders entries field by field: xj, xk, xl, xm, then xn, xo, xp, then xq, xr, xs, xt, xu. The
  /// first field that differs decides the result. Booleans sort false before true, and strings use
  /// ordinal order with null before any non-null value.
  /// </summary>
  internal static class ListSurveyItemComparison {
    internal static int CompareTail(ListSurveyItem @this, ListSurveyItem @obj, Unit unitVar) {
      int result;
      {System.Boolean left = @this.xq;
      System.Boolean right = @obj.xq;
      // Booleans are mapped to 0 and 1, so false orders before true.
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
      {System.String left = @this.xr;
      System.String right = @obj.xr;
      // Reference equality covers two nulls and the same instance, so the null checks below run
      // only when exactly one side might be null.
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
      {System.String left = @this.xs;
      System.String right = @obj.xs;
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
      {System.String left = @this.xt;
      System.String right = @obj.xt;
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
      {System.Boolean left = @this.xu;
      System.Boolean right = @obj.xu;
      if ((left ? 1 : 0) < (right ? 1 : 0)) {
        return -1;
      }
      return (left ? 1 : 0) > (right ? 1 : 0) ? 1 : 0;
      }

    }
    /// <summary>
    /// Second part of the ordering, covering xn, xo and xp. CompareHead calls it only once xj
    /// through xm are all equal, and it hands off to CompareTail on a tie.
    /// </summary>
    internal static int CompareMiddle(ListSurveyItem @this, ListSurveyItem @obj, Unit unitVar) {
      int result;
      {System.Boolean left = @this.xn;
      System.Boolean right = @obj.xn;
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
      {System.Boolean left = @this.xo;
      System.Boolean right = @obj.xo;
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
      {System.Boolean left = @this.xp;
      System.Boolean right = @obj.xp;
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
      return CompareTail(@this, @obj, null);
    }
    /// <summary>
    /// Entry point of the ordering, covering xj, xk, xl and xm. The unused Unit argument is passed
    /// as null by every caller shown.
    /// </summary>
    internal static int CompareHead(ListSurveyItem @this, ListSurveyItem @obj, Unit unitVar) {
      int result;
      {System.String left = @this.xj;
      System.String right = @obj.xj;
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
      {System.String left = @this.xk;
      System.String right = @obj.xk;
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
      {System.String left = @this.xl;
      System.String right = @obj.xl;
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
      {System.Boolean left = @this.xm;
      System.Boolean right = @obj.xm;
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
      return CompareMiddle(@this, @obj, null);
    }
    /// <summary>
    /// Gives the same ordering over xq through xu as CompareTail. The difference is that string
    /// nulls are left to String.CompareOrdinal.
    /// </summary>
    internal static int CompareObjectTail(ListSurveyItem @this, ListSurveyItem @objTemp, Unit unitVar) {
      int result;
      {System.Boolean left = @this.xq;
      System.Boolean right = @objTemp.xq;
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
      // String.CompareOrdinal already ranks null below non-null and treats two nulls as equal.
      // This matches the explicit reference and null checks that CompareTail does by hand for
      // these fields.
      result = System.String.CompareOrdinal(@this.xr, @objTemp.xr);
      if (result < 0) {
        return result;
      }
      if (result > 0) {
        return result;
      }
      result = System.String.CompareOrdinal(@this.xs, @objTemp.xs);
      if (result < 0) {
        return result;
      }
      if (result > 0) {
        return result;
      }
      result = System.String.CompareOrdinal(@this.xt, @objTemp.xt);
      if (result < 0) {
        return result;
      }
      if (result > 0) {
        return result;
      }
      {System.Boolean left = @this.xu;
      System.Boolean right = @objTemp.xu;
      if ((left ? 1 : 0) < (right ? 1 : 0)) {
        return -1;
      }
      return (left ? 1 : 0) > (right ? 1 : 0) ? 1 : 0;
      }

    }
    internal static int CompareObjectMiddle(ListSurveyItem @this, ListSurveyItem @objTemp, int n, Unit unitVar) {
      // Same rule as in CompareObjectHead: a positive n from the caller wins, and anything else
      // falls through to compare xn onward.
      if (n > 0) {
        return n;
      }
      int result;
      {System.Boolean left = @this.xn;
      System.Boolean right = @objTemp.xn;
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
      {System.Boolean left = @this.xo;
      System.Boolean right = @objTemp.xo;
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
      {System.Boolean left = @this.xp;
      System.Boolean right = @objTemp.xp;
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
      return CompareObjectTail(@this, @objTemp, null);
    }
    internal static int CompareObjectHead(ListSurveyItem @this, ListSurveyItem @objTemp, int n, Unit unitVar) {
      int result;
      // Only a positive n ends the comparison early. A zero or negative n is ignored, and the
      // comparison starts again from xj.
      if (n > 0) {
        return n;
      }
      {System.String left = @this.xj;
      System.String right = @objTemp.xj;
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
      {System.String left = @this.xk;
      System.String right = @objTemp.xk;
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
      {System.String left = @this.xl;
      System.String right = @objTemp.xl;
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
      {System.Boolean left = @this.xm;
      System.Boolean right = @objTemp.xm;
      if ((left ? 1 : 0) < (right ? 1 : 0)) {
        result = -1;
      } else {
        result = (left ? 1 : 0) > (right ? 1 : 0) ? 1 : 0;
      }
      if (result < 0) {
        return result;
      }
      // Here result is 0 or 1, because -1 returned above. It is passed on as n so that
      // CompareObjectMiddle returns a positive value before it looks at any later field.
      return CompareObjectMiddle(@this, @objTemp, result, null);
      }

    }
    /// <summary>
    /// The hash also covers xg, xh and xi, which none of the comparison or equality methods here
    /// read. Only xg goes through comp; every string uses its own GetHashCode.
    /// </summary>
    internal static int HashWithComparer(IEqualityComparer comp, ListSurveyItem @this, Unit unitVar) {
      int hash = 0;
      // Fields are folded in reverse order, from xu back to xg, and each step shifts the running
      // hash before adding the next value. Int arithmetic here is unchecked, so overflow wraps
      // instead of throwing. For example, with hash 0 and xu true, the first step gives
      // -1640531527 + 1 + 0 = -1640531526.
      hash = -1640531527 + ((@this.xu ? 1 : 0) + ((hash << 6) + (hash >> 2)));
      System.String text = @this.xt;
      int textHash;
      // A null string contributes 0, the same as an empty-valued step, so null and any string
      // whose hash is 0 mix in identically.
      if (text != null) {
        textHash = text.GetHashCode();
      } else {
        textHash = 0;
      }
      hash = -1640531527 + (textHash + ((hash << 6) + (hash >> 2)));
      text = @this.xs;
      if (text != null) {
        textHash = text.GetHashCode();
      } else {
        textHash = 0;
      }
      hash = -1640531527 + (textHash + ((hash << 6) + (hash >> 2)));
      text = @this.xr;
      if (text != null) {
        textHash = text.GetHashCode();
      } else {
        textHash = 0;
      }
      hash = -1640531527 + (textHash + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((@this.xq ? 1 : 0) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((@this.xp ? 1 : 0) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((@this.xo ? 1 : 0) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((@this.xn ? 1 : 0) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((@this.xm ? 1 : 0) + ((hash << 6) + (hash >> 2)));
      text = @this.xl;
      if (text != null) {
        textHash = text.GetHashCode();
      } else {
        textHash = 0;
      }
      hash = -1640531527 + (textHash + ((hash << 6) + (hash >> 2)));
      text = @this.xk;
      if (text != null) {
        textHash = text.GetHashCode();
      } else {
        textHash = 0;
      }
      hash = -1640531527 + (textHash + ((hash << 6) + (hash >> 2)));
      text = @this.xj;
      if (text != null) {
        textHash = text.GetHashCode();
      } else {
        textHash = 0;
      }
      hash = -1640531527 + (textHash + ((hash << 6) + (hash >> 2)));
      text = @this.xi;
      if (text != null) {
        textHash = text.GetHashCode();
      } else {
        textHash = 0;
      }
      hash = -1640531527 + (textHash + ((hash << 6) + (hash >> 2)));
      text = @this.xh;
      if (text != null) {
        textHash = text.GetHashCode();
      } else {
        textHash = 0;
      }
      hash = -1640531527 + (textHash + ((hash << 6) + (hash >> 2)));
      System.Guid guid = @this.xg;
      // Only the Guid is hashed through the supplied comparer, via F#'s generic hashing.
      int guidHash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Guid>(comp, guid);
      hash = -1640531527 + (guidHash + ((hash << 6) + (hash >> 2)));
      return hash;
    }
    /// <summary>
    /// Compares xm through xu, stopping at the first field that differs. xj, xk, xl and the
    /// hashed-only fields are not examined here.
    /// </summary>
    internal static bool EqualsFromFlags(ListSurveyItem @this, ListSurveyItem that, Unit unitVar) {
      if (@this.xm == that.xm) {
        if (@this.xn == that.xn) {
          if (@this.xo == that.xo) {
            if (@this.xp == that.xp) {
              if (@this.xq == that.xq) {
                // The static String.Equals is ordinal and null-tolerant: two nulls are equal, and
                // null never equals a non-null string.
                if (System.String.Equals(@this.xr, that.xr)) {
                  if (System.String.Equals(@this.xs, that.xs)) {
                    if (System.String.Equals(@this.xt, that.xt)) {
                      return @this.xu == that.xu;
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
    /// Same chain as EqualsFromFlags, with xl checked first.
    /// </summary>
    internal static bool EqualsFromText(ListSurveyItem @this, ListSurveyItem @obj, Unit unitVar) {
      if (System.String.Equals(@this.xl, @obj.xl)) {
        if (@this.xm == @obj.xm) {
          if (@this.xn == @obj.xn) {
            if (@this.xo == @obj.xo) {
              if (@this.xp == @obj.xp) {
                if (@this.xq == @obj.xq) {
                  if (System.String.Equals(@this.xr, @obj.xr)) {
                    if (System.String.Equals(@this.xs, @obj.xs)) {
                      if (System.String.Equals(@this.xt, @obj.xt)) {
                        return @this.xu == @obj.xu;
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
