/*
 * Orders, tests equality of and hashes SurveyResult records, their QuestionResponseItem entries
 * and QuestionResponse union values, and supplies three F# predicates for filtering item lists.
 * CompareSurveyResults compares the header keys respondent, routeId, startDate and endDate, and
 * passes full ties on to CompareSurveyResultDetails. The With variants follow the same path but
 * hand the caller's IComparer to every nested comparison instead of GenericComparer. The item and
 * response helpers do the same work one level down; the response methods dispatch on the case tag
 * and look only at the payload. Every method is static and works only on its arguments, so nothing
 * is shared between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;
using Jalveren.Core;

namespace App.Logging {
    /// <summary>
    /// The receiver arrives as the explicit _this parameter and the other operand as obj, objTemp
    /// or that, so callers always pass both values in. No method here reads its trailing Unit
    /// argument, and the internal calls pass null for it.
    /// </summary>
    static class SurveyResultComparers {
        /// <summary>
        /// Second half of the SurveyResult ordering. It is reached only when respondent, routeId,
        /// startDate and endDate all tie. Keys, in order: submittedDate,
        /// coordinates, questionResponseItems, scoutTaskId, clientId.
        /// </summary>
        internal static int CompareSurveyResultDetails(SurveyResult _this, SurveyResult obj, Unit unitVar) {
            // Under F# generic comparison None sorts before any Some, so a result with no
            // submittedDate orders ahead of one that has a value.
            int c_ = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DateTime>>(LanguagePrimitives.GenericComparer, _this.submittedDate, obj.submittedDate);
            // Every key follows this pattern: a nonzero result returns at once and only 0 falls
            // through, so later keys are read only when all earlier ones tie.
            if (c_ < 0) {
                return c_;
            } else if (c_ > 0) {
                return c_;
            } else {
                // coordinates is optional as well; both None, or both Some with equal contents,
                // lets the comparison move on to the response items.
                int c_1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Coordinates>>(
                    LanguagePrimitives.GenericComparer, _this.coordinates, obj.coordinates);
                if (c_1 < 0) {
                    return c_1;
                } else if (c_1 > 0) {
                    return c_1;
                } else {
                    // The list comparison gets GenericComparer rather than a caller's comparer;
                    // CompareSurveyResultDetailsWith is the variant that threads one through.
                    IComparer comp = LanguagePrimitives.GenericComparer;
                    FSharpList<QuestionResponseItem> x = _this.questionResponseItems;
                    FSharpList<QuestionResponseItem> y = obj.questionResponseItems;
                    // Lists compare item by item and the first item that differs decides. When one
                    // list is a prefix of the other, the shorter one sorts first, so an empty
                    // questionResponseItems list sorts before any non-empty one.
                    int c_2 = x.CompareTo(y, comp);
                    if (c_2 < 0) {
                        return c_2;
                    } else if (c_2 > 0) {
                        return c_2;
                    } else {
                        // scoutTaskId is reached only when submittedDate, coordinates and the
                        // whole item list tie.
                        int c_3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<ScoutTaskId.T>>(
                            LanguagePrimitives.GenericComparer,
                            _this.scoutTaskId, obj.scoutTaskId);
                        if (c_3 < 0) {
                            return c_3;
                        } else if (c_3 > 0) {
                            return c_3;
                        } else {
                            // clientId is the last key, so its CompareTo result is returned
                            // unchanged, and locationId never enters this ordering.
                            comp = LanguagePrimitives.GenericComparer;
                            ClientId.T x_1 = _this.clientId;
                            ClientId.T y_1 = obj.clientId;
                            return x_1.CompareTo(y_1, comp);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Full SurveyResult ordering by respondent, routeId, startDate and endDate, then the
        /// detail keys. Moving a step changes how every sorted collection of results is ordered.
        /// </summary>
        internal static int CompareSurveyResults(SurveyResult _this, SurveyResult obj, Unit unitVar) {

            // respondent is compared first, so it dominates: in a sequence sorted with this
            // method, results from different respondents never interleave, whatever their dates.
            int c_ ;
            IComparer comp = LanguagePrimitives.GenericComparer;
            SurveyResultRespondent x = _this.respondent;
            SurveyResultRespondent y = obj.respondent;
            c_ = x.CompareTo(y, comp);
            if (c_ < 0) {
                return c_;
            } else if (c_ > 0) {
                return c_;
            } else {
                // routeId is optional; an absent route ties only with another absent route.
                int c_1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<
                    FSharpOption<RouteId.T>>(LanguagePrimitives.GenericComparer,
                    _this.routeId, obj.routeId);
                if (c_1 < 0) {
                    return c_1;
                } else if (c_1 > 0) {
                    return c_1;
                } else {
                    // startDate is a plain DateTime, not an option, so it is always present.
                    // Example: equal respondent and routeId with start times 09:00 and 10:00
                    // return negative here, and endDate is never read.
                    int c_2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTime>(
                        LanguagePrimitives.GenericComparer,
                        _this.startDate, obj.startDate);
                    if (c_2 < 0) {
                        return c_2;
                    } else if (c_2 > 0) {
                        return c_2;
                    } else {
                        // endDate is the last header key; when it also ties, the remaining keys
                        // are left to CompareSurveyResultDetails.
                        int c_3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<
                            FSharpOption<DateTime>>(LanguagePrimitives.GenericComparer,
                            _this.endDate, obj.endDate);
                        if (c_3 < 0) {
                            return c_3;
                        } else if (c_3 > 0) {
                            return c_3;
                        } else {
                            // The detail helper gets null for its unused Unit argument.
                            return CompareSurveyResultDetails(_this, obj, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same five detail keys in the same order as CompareSurveyResultDetails, but every step,
        /// including the nested list, scoutTaskId and clientId comparisons, uses the caller's comp.
        /// The two must keep the same key order, or the plain and comparer-driven orderings of the
        /// same values will disagree.
        /// </summary>
        internal static int CompareSurveyResultDetailsWith(IComparer comp, SurveyResult _this, SurveyResult objTemp, Unit unitVar) {

            int c_ = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DateTime>>(comp, _this.submittedDate, objTemp.submittedDate);
            if (c_ < 0) {
                return c_;
            } else if (c_ > 0) {
                return c_;
            } else {
                int c_1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Coordinates>>(comp, _this.coordinates, objTemp.coordinates);
                if (c_1 < 0) {
                    return c_1;
                } else if (c_1 > 0) {
                    return c_1;
                } else {
                    int c_2;
                    FSharpList<QuestionResponseItem> x = _this.questionResponseItems;
                    FSharpList<QuestionResponseItem> y = objTemp.questionResponseItems;
                    // comp is passed down into the list comparison, so each QuestionResponseItem
                    // is also compared with the caller's comparer.
                    c_2 = x.CompareTo(y, comp);
                    if (c_2 < 0) {
                        return c_2;
                    } else if (c_2 > 0) {
                        return c_2;
                    } else {
                        int c_3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<ScoutTaskId.T>>(
                            comp, _this.scoutTaskId, objTemp.scoutTaskId);
                        if (c_3 < 0) {
                            return c_3;
                        } else if (c_3 > 0) {
                            return c_3;
                        } else {
                            ClientId.T x_1 = _this.clientId;
                            ClientId.T y_1 = objTemp.clientId;
                            // clientId decides when all earlier detail keys tie, and its result is
                            // returned as is.
                            return x_1.CompareTo(y_1, comp);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Comparer-driven form of CompareSurveyResults. It uses the same keys, respondent,
        /// routeId, startDate and endDate, then the detail keys, each compared with comp.
        /// </summary>
        internal static int CompareSurveyResultsWith(IComparer comp, SurveyResult _this, SurveyResult objTemp, Unit unitVar) {
            int c_;
            SurveyResultRespondent x = _this.respondent;
            SurveyResultRespondent y = objTemp.respondent;
            // comp is handed to respondent's own CompareTo, so the respondent's nested fields are
            // compared with it too.
            c_ = x.CompareTo(y, comp);
            if (c_ < 0) {
                return c_;
            } else if (c_ > 0) {
                return c_;
            } else {
                int c_1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<
                    FSharpOption<RouteId.T>>(comp, _this.routeId, objTemp.routeId);
                if (c_1 < 0) {
                    return c_1;
                } else if (c_1 > 0) {
                    return c_1;
                } else {
                    int c_2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTime>(
                        comp, _this.startDate, objTemp.startDate);
                    if (c_2 < 0) {
                        return c_2;
                    } else if (c_2 > 0) {
                        return c_2;
                    } else {
                        int c_3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DateTime>>(
                            comp, _this.endDate, objTemp.endDate);
                        if (c_3 < 0) {
                            return c_3;
                        } else if (c_3 > 0) {
                            return c_3;
                        } else {
                            // Only a full tie on the four header keys reaches the detail keys, and
                            // comp is forwarded so both halves use one comparer.
                            return CompareSurveyResultDetailsWith(comp, _this, objTemp, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Equality using the supplied comparer. It stops at the first field that differs and
        /// returns false. The fields checked are routeId, startDate, endDate,
        /// submittedDate, coordinates, questionResponseItems, scoutTaskId and clientId.
        /// </summary>
        internal static bool SurveyResultsEqual(SurveyResult _this, SurveyResult that, IEqualityComparer comp, Unit unitVar) {
            // respondent and locationId are not read anywhere in this method, so two results that
            // differ only in those fields return true.
            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<RouteId.T>>(comp, _this.routeId, that.routeId)) {
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTime>(comp, _this.startDate, that.startDate)) {
                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DateTime>>(comp, _this.endDate, that.endDate)) {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DateTime>>(comp, _this.submittedDate, that.submittedDate)) {
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Coordinates>>(comp, _this.coordinates, that.coordinates)) {
                                FSharpList<QuestionResponseItem> x = _this.questionResponseItems;
                                FSharpList<QuestionResponseItem> y = that.questionResponseItems;
                                // The list Equals receives comp and applies it to the elements;
                                // lists of different lengths are unequal.
                                if (x.Equals(y, comp)) {
                                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<ScoutTaskId.T>>(
                                        comp, _this.scoutTaskId, that.scoutTaskId)) {
                                        ClientId.T x_1 = _this.clientId;
                                        ClientId.T y_1 = that.clientId;
                                        // clientId is the final check, so its answer becomes the
                                        // method's result once every earlier field has matched.
                                        return x_1.Equals(y_1, comp);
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
        /// Item ordering looks only at status, response, attachment and comment, in that order.
        /// questionResponseId, questionId and questionType do not take part, so items that differ only in
        /// those compare as 0.
        /// </summary>
        internal static int CompareQuestionResponseItems(QuestionResponseItem _this, QuestionResponseItem obj, Unit unitVar) {

            int c_;
            // Each step fetches GenericComparer rather than taking one from a caller;
            // CompareQuestionResponseItemsWith is the comparer-driven form.
            IComparer comp = LanguagePrimitives.GenericComparer;
            QuestionResponseStatus x = _this.status;
            QuestionResponseStatus y = obj.status;
            // status decides first; response is compared only when the two statuses tie.
            c_ = x.CompareTo(y, comp);
            if (c_ < 0) {
                return c_;
            } else if (c_ > 0) {
                return c_;
            } else {
                comp = LanguagePrimitives.GenericComparer;
                int c_1;
                QuestionResponse x_1 = _this.response;
                QuestionResponse y_1 = obj.response;
                // response is a union value compared through its own CompareTo with
                // GenericComparer.
                c_1 = x_1.CompareTo(y_1, comp);
                if (c_1 < 0) {
                    return c_1;
                } else if (c_1 > 0) {
                    return c_1;
                } else {
                    comp = LanguagePrimitives.GenericComparer;
                    int c_2;
                    QuestionResponseAttachment x_2 = _this.attachment;
                    QuestionResponseAttachment y_2 = obj.attachment;
                    // attachment is the third key, and comment breaks the last tie.
                    c_2 = x_2.CompareTo(y_2, comp);
                    if (c_2 < 0) {
                        return c_2;
                    } else if (c_2 > 0) {
                        return c_2;
                    } else {
                        comp = LanguagePrimitives.GenericComparer;
                        QuestionComment x_3 = _this.comment;
                        QuestionComment y_3 = obj.comment;
                        return x_3.CompareTo(y_3, comp);
                    }
                }
            }
        }

        /// <summary>
        /// Comparer-driven item ordering with an extra int n. Any n greater than 0 is returned
        /// unchanged and no field is read, while 0 or any negative n lets the comparison run.
        /// Example: n = 2 returns 2, while n = 0 or n = -5 goes on to compare status, response,
        /// attachment and comment with comp.
        /// </summary>
        internal static int CompareQuestionResponseItemsWith(IComparer comp, QuestionResponseItem _this, QuestionResponseItem objTemp, int n, Unit unitVar) {
            if (n > 0) {
                return n;
            } else {
                int c_;
                QuestionResponseStatus x = _this.status;
                QuestionResponseStatus y = objTemp.status;
                // From here the key order matches CompareQuestionResponseItems exactly, with comp
                // in place of GenericComparer.
                c_ = x.CompareTo(y, comp);
                if (c_ < 0) {
                    return c_;
                } else if (c_ > 0) {
                    return c_;
                } else {
                    int c_1;
                    QuestionResponse x_1 = _this.response;
                    QuestionResponse y_1 = objTemp.response;
                    c_1 = x_1.CompareTo(y_1, comp);
                    if (c_1 < 0) {
                        return c_1;
                    } else if (c_1 > 0) {
                        return c_1;
                    } else {
                        int c_2;
                        QuestionResponseAttachment x_2 = _this.attachment;
                        QuestionResponseAttachment y_2 = objTemp.attachment;
                        c_2 = x_2.CompareTo(y_2, comp);
                        if (c_2 < 0) {
                            return c_2;
                        } else if (c_2 > 0) {
                            return c_2;
                        } else {
                            QuestionComment x_3 = _this.comment;
                            QuestionComment y_3 = objTemp.comment;
                            // As in the plain form, questionResponseId, questionId and
                            // questionType are never read.
                            return x_3.CompareTo(y_3, comp);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hashes all seven item fields, the same set QuestionResponseItemsEqual checks, so items
        /// that are equal under that method with the same comp hash alike, provided each field's
        /// hash agrees with its equality. Fields are folded in the reverse of the equality order,
        /// starting with comment and ending with questionResponseId.
        /// </summary>
        internal static int HashQuestionResponseItem(IEqualityComparer comp, QuestionResponseItem _this, Unit unitVar) {
            int num = 0;
            // The running value starts at 0, so the shift term is 0 + 0 = 0 and this step gives
            // -1640531527 + hash(comment).
            num = -1640531527 + (_this.comment.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            // Each later step feeds the previous value back in through (num << 6) + (num >> 2),
            // where >> on an int keeps the sign. Example: if num were 8, that term is 512 + 2 =
            // 514. Unless the project compiles with overflow checking, the additions and shifts
            // wrap instead of throwing.
            num = -1640531527 + (_this.attachment.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (_this.response.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (_this.status.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            // These three fields are hashed even though the item ordering methods ignore them; the
            // hash only has to agree with QuestionResponseItemsEqual, which checks them too.
            num = -1640531527 + (_this.questionType.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (_this.questionId.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            // questionResponseId is folded in last. Moving any of these lines changes the hash
            // produced for every item.
            num = -1640531527 + (_this.questionResponseId.GetHashCode(comp) + ((num << 6) + (num >> 2)));

            return num;
        }

        /// <summary>
        /// Equality over all seven item fields, checked in the order questionResponseId, questionId,
        /// questionType, status, response, attachment, comment. The first field that differs
        /// returns false.
        /// </summary>
        internal static bool QuestionResponseItemsEqual(QuestionResponseItem _this, QuestionResponseItem that, IEqualityComparer comp, Unit unitVar) {
            // questionResponseId is checked first, so items with different ids return false
            // without reading the other six fields.
            SurveyQuestionResultId.T x = _this.questionResponseId;
            SurveyQuestionResultId.T y = that.questionResponseId;
            if (x.Equals(y, comp)) {
                SurveyItemId.T x_1 = _this.questionId;
                SurveyItemId.T y_1 = that.questionId;
                if (x_1.Equals(y_1, comp)) {
                    SurveyQuestionType x_2 = _this.questionType;
                    SurveyQuestionType y_2 = that.questionType;
                    if (x_2.Equals(y_2, comp)) {
                        QuestionResponseStatus x_3 = _this.status;
                        QuestionResponseStatus y_3 = that.status;
                        // From status on, the checks cover the four fields that
                        // CompareQuestionResponseItems orders by, each using comp.
                        if (x_3.Equals(y_3, comp)) {
                            QuestionResponse x_4 = _this.response;
                            QuestionResponse y_4 = that.response;
                            if (x_4.Equals(y_4, comp)) {
                                QuestionResponseAttachment x_5 = _this.attachment;
                                QuestionResponseAttachment y_5 = that.attachment;
                                if (x_5.Equals(y_5, comp)) {
                                    QuestionComment x_6 = _this.comment;
                                    QuestionComment y_6 = that.comment;
                                    return x_6.Equals(y_6, comp);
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
        /// Orders two responses by their payload item. The Tag of _this picks the case and obj is
        /// cast to that same case type, so both must share a tag; a different case makes the cast
        /// throw InvalidCastException. Payloads are compared with GenericComparer.
        /// </summary>
        internal static int CompareQuestionResponses(QuestionResponse _this, QuestionResponse obj, Unit unitVar) {
            switch (_this.Tag) {
                case 1: {
                    QuestionResponse.TextResponse l = (QuestionResponse.TextResponse)_this;
                    QuestionResponse.TextResponse r = (QuestionResponse.TextResponse)obj;

                    var x = l.item;
                    var y = r.item;
                    IComparer c = LanguagePrimitives.GenericComparer;
                    // Within a case only the payload decides, so two TextResponse values compare
                    // as their items do.
                    return x.CompareTo(y, c);
                }
                case 2: {
                    QuestionResponse.SingleOptionResponse l = (QuestionResponse.SingleOptionResponse)_this;
                    QuestionResponse.SingleOptionResponse r = (QuestionResponse.SingleOptionResponse)obj;

                    var x = l.item;
                    var y = r.item;
                    IComparer c = LanguagePrimitives.GenericComparer;
                    return x.CompareTo(y, c);
                }
                case 3: {
                    QuestionResponse.MultiOptionResponse l = (QuestionResponse.MultiOptionResponse)_this;
                    QuestionResponse.MultiOptionResponse r = (QuestionResponse.MultiOptionResponse)obj;

                    var x = l.item;
                    var y = r.item;
                    IComparer c = LanguagePrimitives.GenericComparer;
                    return x.CompareTo(y, c);
                }
                case 4: {
                    QuestionResponse.RatingResponse l = (QuestionResponse.RatingResponse)_this;
                    QuestionResponse.RatingResponse r = (QuestionResponse.RatingResponse)obj;

                    var x = l.item;
                    var y = r.item;
                    IComparer c = LanguagePrimitives.GenericComparer;
                    return x.CompareTo(y, c);
                }
                case 5: {
                    QuestionResponse.DateResponse l = (QuestionResponse.DateResponse)_this;
                    QuestionResponse.DateResponse r = (QuestionResponse.DateResponse)obj;

                    var x = l.item;
                    var y = r.item;
                    IComparer c = LanguagePrimitives.GenericComparer;
                    return x.CompareTo(y, c);
                }
                case 6: {
                    QuestionResponse.ImageResponse l = (QuestionResponse.ImageResponse)_this;
                    QuestionResponse.ImageResponse r = (QuestionResponse.ImageResponse)obj;

                    var x = l.item;
                    var y = r.item;
                    IComparer c = LanguagePrimitives.GenericComparer;
                    return x.CompareTo(y, c);
                }
                // Tags outside 1 to 6 return 0 without reading obj, so all such values tie.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Same dispatch as CompareQuestionResponses, with the same requirement that objTemp shares
        /// the tag, but each payload is compared with the caller's comp.
        /// </summary>
        internal static int CompareQuestionResponsesWith(IComparer comp, QuestionResponse _this, QuestionResponse objTemp, Unit unitVar) {
            switch (_this.Tag) {
                case 1: {
                    QuestionResponse.TextResponse l = (QuestionResponse.TextResponse)_this;
                    QuestionResponse.TextResponse r = (QuestionResponse.TextResponse)objTemp;

                    var x = l.item;
                    var y = r.item;
                    // comp goes into the payload's CompareTo, so any nested values inside the item
                    // are compared with it as well.
                    return x.CompareTo(y, comp);
                }
                case 2: {
                    QuestionResponse.SingleOptionResponse l = (QuestionResponse.SingleOptionResponse)_this;
                    QuestionResponse.SingleOptionResponse r = (QuestionResponse.SingleOptionResponse)objTemp;

                    var x = l.item;
                    var y = r.item;
                    return x.CompareTo(y, comp);
                }
                case 3: {
                    QuestionResponse.MultiOptionResponse l = (QuestionResponse.MultiOptionResponse)_this;
                    QuestionResponse.MultiOptionResponse r = (QuestionResponse.MultiOptionResponse)objTemp;

                    var x = l.item;
                    var y = r.item;
                    return x.CompareTo(y, comp);
                }
                case 4: {
                    QuestionResponse.RatingResponse l = (QuestionResponse.RatingResponse)_this;
                    QuestionResponse.RatingResponse r = (QuestionResponse.RatingResponse)objTemp;

                    var x = l.item;
                    var y = r.item;
                    return x.CompareTo(y, comp);
                }
                case 5: {
                    QuestionResponse.DateResponse l = (QuestionResponse.DateResponse)_this;
                    QuestionResponse.DateResponse r = (QuestionResponse.DateResponse)objTemp;

                    var x = l.item;
                    var y = r.item;
                    return x.CompareTo(y, comp);
                }
                case 6: {
                    QuestionResponse.ImageResponse l = (QuestionResponse.ImageResponse)_this;
                    QuestionResponse.ImageResponse r = (QuestionResponse.ImageResponse)objTemp;

                    var x = l.item;
                    var y = r.item;
                    return x.CompareTo(y, comp);
                }
                // As in the plain form, tags outside 1 to 6 compare as 0.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Hashes a response by seeding num with its case number and mixing in the payload's hash
        /// once, so the case is part of the hash. For tag 1 the shift term is (1 &lt;&lt; 6) + (1
        /// &gt;&gt; 2) = 64, for tag 4 it is 256 + 1 = 257 and for tag 6 it is 384 + 1 = 385; the
        /// result is -1640531527 + hash(item) + that term.
        /// </summary>
        internal static int HashQuestionResponse(IEqualityComparer comp, QuestionResponse _this, Unit unitVar) {
            int num = 0;
            switch (_this.Tag) {
                case 1: {
                    QuestionResponse.TextResponse tag1 = (QuestionResponse.TextResponse)_this;
                    num = 1;
                    num = -1640531527 + (tag1.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    break;
                }
                case 2: {
                    QuestionResponse.SingleOptionResponse tag1 = (QuestionResponse.SingleOptionResponse)_this;
                    // Tag 2's shift term is 128 + 0 = 128, 64 more than tag 1's, so equal item
                    // hashes in these two cases still give different results.
                    num = 2;
                    num = -1640531527 + (tag1.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    break;
                }
                case 3: {
                    QuestionResponse.MultiOptionResponse tag1 = (QuestionResponse.MultiOptionResponse)_this;
                    num = 3;
                    num = -1640531527 + (tag1.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    break;
                }
                case 4: {
                    QuestionResponse.RatingResponse tag1 = (QuestionResponse.RatingResponse)_this;
                    num = 4;
                    num = -1640531527 + (tag1.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    break;
                }
                case 5: {
                    QuestionResponse.DateResponse tag1 = (QuestionResponse.DateResponse)_this;
                    num = 5;
                    num = -1640531527 + (tag1.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    break;
                }
                case 6: {
                    QuestionResponse.ImageResponse tag1 = (QuestionResponse.ImageResponse)_this;
                    num = 6;
                    num = -1640531527 + (tag1.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    break;
                }
                default:
                    // Other tags skip mixing and use the raw _tag as the hash, so all values with
                    // one such tag hash alike.
                    return _this._tag;
            }

            return num;
        }

        /// <summary>
        /// Payload equality using comp, dispatching on the tag of _this. that is cast to the same
        /// case type with no tag check, so callers must make sure both share a tag;
        /// QuestionResponseValuesEqual is the form that checks null and tags first.
        /// </summary>
        internal static bool QuestionResponsesEqual(QuestionResponse _this, QuestionResponse that, IEqualityComparer comp, Unit unitVar) {
            switch (_this.Tag) {
                case 1: {
                    QuestionResponse.TextResponse left = (QuestionResponse.TextResponse)_this;
                    QuestionResponse.TextResponse right = (QuestionResponse.TextResponse)that;

                    var x = left.item;
                    var y = right.item;
                    // comp is forwarded to the payload's Equals, so nested comparisons use the
                    // caller's equality rules.
                    return x.Equals(y, comp);
                }
                case 2: {
                    QuestionResponse.SingleOptionResponse left = (QuestionResponse.SingleOptionResponse)_this;
                    QuestionResponse.SingleOptionResponse right = (QuestionResponse.SingleOptionResponse)that;

                    var x = left.item;
                    var y = right.item;
                    return x.Equals(y, comp);
                }
                case 3: {
                    QuestionResponse.MultiOptionResponse left = (QuestionResponse.MultiOptionResponse)_this;
                    QuestionResponse.MultiOptionResponse right = (QuestionResponse.MultiOptionResponse)that;

                    var x = left.item;
                    var y = right.item;
                    return x.Equals(y, comp);
                }
                case 4: {
                    QuestionResponse.RatingResponse left = (QuestionResponse.RatingResponse)_this;
                    QuestionResponse.RatingResponse right = (QuestionResponse.RatingResponse)that;

                    var x = left.item;
                    var y = right.item;
                    return x.Equals(y, comp);
                }
                case 5: {
                    QuestionResponse.DateResponse left = (QuestionResponse.DateResponse)_this;
                    QuestionResponse.DateResponse right = (QuestionResponse.DateResponse)that;

                    var x = left.item;
                    var y = right.item;
                    return x.Equals(y, comp);
                }
                case 6: {
                    QuestionResponse.ImageResponse left = (QuestionResponse.ImageResponse)_this;
                    QuestionResponse.ImageResponse right = (QuestionResponse.ImageResponse)that;

                    var x = left.item;
                    var y = right.item;
                    return x.Equals(y, comp);
                }
                default:
                    // Tags outside 1 to 6 count as equal without reading that.
                    return true;
            }
        }

        /// <summary>
        /// Equality in the F# ER form, under which a floating-point NaN equals itself, so the
        /// relation stays reflexive. Unlike SurveyResultsEqual, it also checks locationId and
        /// respondent. The respondent and clientId use their own Equals methods.
        /// </summary>
        internal static bool SurveyResultsStructurallyEqual(SurveyResult _this, SurveyResult obj, Unit unitVar) {
            // locationId is checked first here; neither the ordering methods nor
            // SurveyResultsEqual read it.
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<LocationId.T>>(_this.locationId, obj.locationId)) {
                // respondent uses its single-argument Equals rather than an overload that takes an
                // IEqualityComparer.
                if (_this.respondent.Equals(obj.respondent)) {
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<RouteId.T>>(_this.routeId, obj.routeId)) {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTime>(_this.startDate, obj.startDate)) {
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DateTime>>(_this.endDate, obj.endDate)) {
                                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DateTime>>(_this.submittedDate, obj.submittedDate)) {
                                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Coordinates>>(_this.coordinates, obj.coordinates)) {
                                        // The whole item list goes through ER equality, which
                                        // checks the length and then each item in turn.
                                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<QuestionResponseItem>>(_this.questionResponseItems, obj.questionResponseItems)) {
                                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<ScoutTaskId.T>>(_this.scoutTaskId, obj.scoutTaskId)) {
                                                // clientId also uses its single-argument Equals, and
                                                // its result is returned once all earlier fields
                                                // have matched.
                                                return _this.clientId.Equals(obj.clientId);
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

        /// <summary>
        /// Tag-checked equality of two responses. A null obj gives false, but _this is read
        /// directly and must not be null. The casts happen only after the tags match, so a
        /// different case returns false here where QuestionResponsesEqual would throw.
        /// </summary>
        internal static bool QuestionResponseValuesEqual(QuestionResponse _this, QuestionResponse obj, Unit unitVar) {
            if (obj != null) {
                int tag = _this._tag;
                int tag2 = obj._tag;
                // Example: a TextResponse against a RatingResponse differs in _tag and returns
                // false before any cast.
                if (tag == tag2) {
                    switch (_this.Tag) {
                        case 1: {
                            QuestionResponse.TextResponse left = (QuestionResponse.TextResponse)_this;
                            QuestionResponse.TextResponse right = (QuestionResponse.TextResponse)obj;

                            // Payload equality here uses the item's single-argument Equals, not a
                            // supplied comparer.
                            return left.item.Equals(right.item);
                        }
                        case 2: {
                            QuestionResponse.SingleOptionResponse left = (QuestionResponse.SingleOptionResponse)_this;
                            QuestionResponse.SingleOptionResponse right = (QuestionResponse.SingleOptionResponse)obj;

                            return left.item.Equals(right.item);
                        }
                        case 3: {
                            QuestionResponse.MultiOptionResponse left = (QuestionResponse.MultiOptionResponse)_this;
                            QuestionResponse.MultiOptionResponse right = (QuestionResponse.MultiOptionResponse)obj;

                            return left.item.Equals(right.item);
                        }
                        case 4: {
                            QuestionResponse.RatingResponse left = (QuestionResponse.RatingResponse)_this;
                            QuestionResponse.RatingResponse right = (QuestionResponse.RatingResponse)obj;

                            return left.item.Equals(right.item);
                        }
                        case 5: {
                            QuestionResponse.DateResponse left = (QuestionResponse.DateResponse)_this;
                            QuestionResponse.DateResponse right = (QuestionResponse.DateResponse)obj;

                            return left.item.Equals(right.item);
                        }
                        case 6: {
                            QuestionResponse.ImageResponse left = (QuestionResponse.ImageResponse)_this;
                            QuestionResponse.ImageResponse right = (QuestionResponse.ImageResponse)obj;

                            return left.item.Equals(right.item);
                        }
                        default:
                            // Equal tags outside 1 to 6 count as equal, since no payload is read.
                            return true;
                    }
                } else {
                    return false;
                }
            } else {
                return false;
            }
        }

        /// <summary>
        /// F# function value that keeps only the items whose questionId equals id. It can be
        /// passed wherever an F# predicate is expected, for example to filter a questionResponseItems list.
        /// </summary>
        [Serializable]
        internal sealed class MatchItemId : FSharpFunc<QuestionResponseItem, bool> {
            /// <summary>
            /// id is a public mutable field set at construction. Invoke reads it on each call, so
            /// changing it later changes which items match.
            /// </summary>
            public SurveyItemId.T id;
            [System.Diagnostics.DebuggerNonUserCode]
            internal MatchItemId(SurveyItemId.T id) {
                this.id = id;
            }

            public override bool Invoke(QuestionResponseItem x) {
                // Returns true for every item whose questionId equals id under
                // GenericEqualityComparer; several items can match, since nothing here requires
                // questionIds to be unique.
                return x.questionId.Equals(id, LanguagePrimitives.GenericEqualityComparer);
            }
        }

        /// <summary>
        /// Predicate that keeps only the items whose questionResponseId equals id.
        /// </summary>
        [Serializable]
        internal sealed class MatchResultId : FSharpFunc<QuestionResponseItem, bool> {
            /// <summary>
            /// Set at construction and read on each Invoke, just like MatchItemId.id, but matched
            /// against questionResponseId.
            /// </summary>
            public SurveyQuestionResultId.T id;
            [System.Diagnostics.DebuggerNonUserCode]
            internal MatchResultId(SurveyQuestionResultId.T id) {
                this.id = id;
            }

            public override bool Invoke(QuestionResponseItem x) {
                // Each item with a matching questionResponseId returns true, so filtering keeps
                // all of them, not just the first.
                return x.questionResponseId.Equals(id, LanguagePrimitives.GenericEqualityComparer);
            }
        }

        /// <summary>
        /// Predicate that keeps every item except those whose questionResponseId equals id. Filtering with it
        /// removes one result's answers and leaves the rest in their original order.
        /// </summary>
        [Serializable]
        internal sealed class NotMatchResultId : FSharpFunc<QuestionResponseItem, bool> {
            /// <summary>
            /// The questionResponseId to exclude, read on every Invoke.
            /// </summary>
            public SurveyQuestionResultId.T id;
            [System.Diagnostics.DebuggerNonUserCode]
            internal NotMatchResultId(SurveyQuestionResultId.T id) {
                this.id = id;
            }

            public override bool Invoke(QuestionResponseItem x) {
                SurveyQuestionResultId.T uniqueStamp = x.questionResponseId;
                // Negates the MatchResultId test. Example: items with ids a, b, a filtered with id
                // a leave only the b item; with an id no item carries, every item is kept.
                return uniqueStamp.Equals(id, LanguagePrimitives.GenericEqualityComparer) == false;
            }
        }
    }
}
