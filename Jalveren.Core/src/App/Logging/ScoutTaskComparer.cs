/*
 * Defines the ordering, hashing and equality of ScoutTask values, and of the tag-and-payload
 * values of ScoutTaskStatusInfo, as static methods built on FSharp.Core's LanguagePrimitives
 * helpers. Ordering runs as a chain of three methods, each comparing one group of fields and
 * passing a full tie to the next: CompareBySurveyKeys, then CompareByRespondentAndLocation, then
 * CompareByStatusAndTimes. A WithComparer chain of the same shape passes a caller's IComparer
 * through every link. Equality with a comparer runs from EqualsFromTaskIdToRespondent into
 * EqualsFromLocationToClient, EqualsScoutTaskFields checks a subset of fields without a comparer,
 * and ComputeHashWithComparer folds fourteen fields into one int. Id is read by the equality and
 * hash methods but by no compare method, so two tasks that differ only in Id compare as 0 yet are
 * unequal.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using Jalveren.Core;

namespace App.Logging
{
    /// <summary>
    /// Holds only static methods and no fields, so calls share no state and can run in any order or
    /// from several threads at once. Every method takes a Unit argument it never reads, and the
    /// calls inside this class pass null for it.
    /// </summary>
    internal static class ScoutTaskComparer
    {
        // compare
        internal static int CompareByStatusAndTimes(ScoutTask _this, ScoutTask obj, Unit unitVar)
        {
            // Last link of the default task ordering: Status, StatusInfo, DateRequired,
            // LastUpdated, then ClientId. Nested values are compared with
            // LanguagePrimitives.GenericComparer, not with a caller's comparer.
            int value;
            IComparer comp = LanguagePrimitives.GenericComparer;
            ScoutTaskStatus objTemp = _this.Status;
            ScoutTaskStatus objTemp2 = obj.Status;
            // Status orders through its own CompareTo(object, IComparer), so which status sorts
            // first is decided by ScoutTaskStatus and not by this method.
            value = objTemp.CompareTo(objTemp2, comp);
            // Each pair of tests (value >= 0, then value <= 0) lets only a tie of 0 fall through
            // to the next field, and any nonzero result is returned unchanged. For example, if
            // Status and StatusInfo are equal and _this is required earlier, the negative
            // DateRequired result is returned and LastUpdated is never read.
            if (value >= 0)
            {
                if (value <= 0)
                {
                    comp = LanguagePrimitives.GenericComparer;
                    ScoutTaskStatusInfo objTemp3 = _this.StatusInfo;
                    ScoutTaskStatusInfo objTemp4 = obj.StatusInfo;
                    // StatusInfo is only reached when both statuses tie. Its own comparison orders
                    // first by case tag and then by payload, as CompareStatusInfo below shows.
                    value = objTemp3.CompareTo(objTemp4, comp);
                    if (value >= 0)
                    {
                        if (value <= 0)
                        {
                            // DateTime ordering goes by Ticks, so two values with the same tick
                            // count compare as 0 here even when their Kind differs.
                            value = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTime>(LanguagePrimitives.GenericComparer, _this.DateRequired, obj.DateRequired);
                            if (value >= 0)
                            {
                                if (value <= 0)
                                {
                                    value = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTime>(LanguagePrimitives.GenericComparer, _this.LastUpdated, obj.LastUpdated);
                                    if (value >= 0)
                                    {
                                        if (value <= 0)
                                        {
                                            comp = LanguagePrimitives.GenericComparer;
                                            ClientId.T objTemp5 = _this.ClientId;
                                            ClientId.T objTemp6 = obj.ClientId;
                                            // ClientId is the last tie-breaker of the whole
                                            // ordering. A 0 here means all thirteen compared
                                            // fields matched across the three links.
                                            value = objTemp5.CompareTo(objTemp6, comp);
                                        }
                                    }
                                    // Returns either a nonzero LastUpdated result or, when
                                    // LastUpdated tied, the ClientId result, whatever its sign.
                                    return value;
                                }
                            }
                            return value;
                        }
                    }
                    return value;
                }
            }
            // Reached straight away with the Status result whenever the statuses differ, so no
            // later field is read in that case.
            return value;
        }
        /// <summary>
        /// Middle link: Respondent, LocationId, SupervisorInstructions, DateAssigned. A full tie
        /// hands the same pair to CompareByStatusAndTimes.
        /// </summary>
        internal static int CompareByRespondentAndLocation(ScoutTask _this, ScoutTask obj, Unit unitVar)
        {
            int value;
            IComparer comp = LanguagePrimitives.GenericComparer;
            SurveyResultRespondent objTemp = _this.Respondent;
            SurveyResultRespondent objTemp2 = obj.Respondent;
            // Respondent orders through its own CompareTo with GenericComparer. This link is only
            // entered after CompareBySurveyKeys found all four of its fields equal.
            value = objTemp.CompareTo(objTemp2, comp);
            if (value >= 0)
            {
                if (value <= 0)
                {
                    comp = LanguagePrimitives.GenericComparer;
                    LocationId.T objTemp3 = _this.LocationId;
                    LocationId.T objTemp4 = obj.LocationId;
                    value = objTemp3.CompareTo(objTemp4, comp);
                    if (value >= 0)
                    {
                        if (value <= 0)
                        {
                            comp = LanguagePrimitives.GenericComparer;
                            // Ordinal comparison goes by UTF-16 code units, not culture. For
                            // example, "B" (66) against "a" (97) is negative, so "B" sorts first.
                            // A null sorts before any non-null string, and two nulls give 0.
                            value = string.CompareOrdinal(_this.SupervisorInstructions, obj.SupervisorInstructions);
                            if (value >= 0)
                            {
                                if (value <= 0)
                                {
                                    // DateAssigned is the last field of this link, and only a tie
                                    // here moves on to Status and the later fields.
                                    value = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTime>(LanguagePrimitives.GenericComparer, _this.DateAssigned, obj.DateAssigned);
                                    if (value >= 0)
                                    {
                                        if (value <= 0)
                                        {
                                            // Only a tie on Respondent, LocationId,
                                            // SupervisorInstructions and DateAssigned reaches this
                                            // hand-off. The result of the next link is returned
                                            // unchanged.
                                            return CompareByStatusAndTimes(_this, obj, null);
                                        }
                                    }
                                    return value;
                                }
                            }
                            return value;
                        }
                    }
                    return value;
                }
            }
            // Reached with the nonzero Respondent result, or with 0 never, since a Respondent tie
            // always takes the inner branch.
            return value;
        }
        /// <summary>
        /// Entry point of the default task ordering: CreatedBySupervisor, Worker, SurveyId,
        /// RouteId, then CompareByRespondentAndLocation. The link order decides sort order, so
        /// moving a field between links changes the order any sort based on this comparison
        /// produces.
        /// </summary>
        internal static int CompareBySurveyKeys(ScoutTask _this, ScoutTask obj, Unit unitVar)
        {
            int value;
            IComparer comp = LanguagePrimitives.GenericComparer;
            UserId.T objTemp = _this.CreatedBySupervisor;
            UserId.T objTemp2 = obj.CreatedBySupervisor;
            // CreatedBySupervisor is the first key of the ordering, so in any sort based on it,
            // tasks created by one supervisor end up next to each other before Worker is
            // considered.
            value = objTemp.CompareTo(objTemp2, comp);
            if (value >= 0)
            {
                if (value <= 0)
                {
                    comp = LanguagePrimitives.GenericComparer;
                    // Worker reuses the UserId.T locals from CreatedBySupervisor and is compared in
                    // the same way.
                    objTemp = _this.Worker;
                    objTemp2 = obj.Worker;
                    value = objTemp.CompareTo(objTemp2, comp);
                    if (value >= 0)
                    {
                        if (value <= 0)
                        {
                            comp = LanguagePrimitives.GenericComparer;
                            SurveyId.T objTemp3 = _this.SurveyId;
                            SurveyId.T objTemp4 = obj.SurveyId;
                            // SurveyId is compared only after both user ids tie, so it orders
                            // tasks within one supervisor and worker pair.
                            value = objTemp3.CompareTo(objTemp4, comp);
                            if (value >= 0)
                            {
                                if (value <= 0)
                                {
                                    comp = LanguagePrimitives.GenericComparer;
                                    RouteId.T objTemp5 = _this.RouteId;
                                    RouteId.T objTemp6 = obj.RouteId;
                                    // RouteId is the last key of this link. Two tasks that also
                                    // tie here go on to Respondent and LocationId.
                                    value = objTemp5.CompareTo(objTemp6, comp);
                                    if (value >= 0)
                                    {
                                        if (value <= 0)
                                        {
                                            // A tie on all four keys passes the same pair to the
                                            // middle link. Through both later links, a full
                                            // comparison reads at most thirteen fields, and Id is
                                            // never among them.
                                            return CompareByRespondentAndLocation(_this, obj, null);
                                        }
                                    }
                                    return value;
                                }
                            }
                            return value;
                        }
                    }
                    return value;
                }
            }
            return value;
        }
        /// <summary>
        /// Same fields, order and tie-breaking as CompareByStatusAndTimes, but every nested
        /// CompareTo and DateTime comparison uses the caller's comp instead of GenericComparer.
        /// Changing the field order here without changing the default chain would make the two
        /// orderings disagree.
        /// </summary>
        internal static int CompareByStatusAndTimesWithComparer(IComparer comp, ScoutTask _this, ScoutTask objTemp, Unit unitVar)
        {
            int value;
            ScoutTaskStatus comparerIntrinsicObjTemp = _this.Status;
            ScoutTaskStatus comparerIntrinsicObjTemp2 = objTemp.Status;
            // comp is handed on to ScoutTaskStatus as is, so how statuses order under a custom
            // comparer depends on that type's CompareTo.
            value = comparerIntrinsicObjTemp.CompareTo(comparerIntrinsicObjTemp2, comp);
            if (value >= 0)
            {
                if (value <= 0)
                {
                    ScoutTaskStatusInfo comparerIntrinsicObjTemp3 = _this.StatusInfo;
                    ScoutTaskStatusInfo comparerIntrinsicObjTemp4 = objTemp.StatusInfo;
                    value = comparerIntrinsicObjTemp3.CompareTo(comparerIntrinsicObjTemp4, comp);
                    if (value >= 0)
                    {
                        if (value <= 0)
                        {
                            // The caller's comp decides DateTime order here as well, which the
                            // default chain fixes to GenericComparer.
                            value = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTime>(comp, _this.DateRequired, objTemp.DateRequired);
                            if (value >= 0)
                            {
                                if (value <= 0)
                                {
                                    value = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTime>(comp, _this.LastUpdated, objTemp.LastUpdated);
                                    if (value >= 0)
                                    {
                                        if (value <= 0)
                                        {
                                            ClientId.T comparerIntrinsicObjTemp5 = _this.ClientId;
                                            ClientId.T comparerIntrinsicObjTemp6 = objTemp.ClientId;
                                            // The final tie-breaker. Its result, zero or not,
                                            // becomes the result of the whole comparer chain when
                                            // all earlier fields tie.
                                            value = comparerIntrinsicObjTemp5.CompareTo(comparerIntrinsicObjTemp6, comp);
                                        }
                                    }
                                    return value;
                                }
                            }
                            return value;
                        }
                    }
                    return value;
                }
            }
            return value;
        }
        /// <summary>
        /// Comparer-passing counterpart of CompareByRespondentAndLocation. SupervisorInstructions
        /// is still compared ordinally and does not go through comp.
        /// </summary>
        internal static int CompareByRespondentAndLocationWithComparer(IComparer comp, ScoutTask _this, ScoutTask objTemp, Unit unitVar)
        {
            int value;
            SurveyResultRespondent comparerIntrinsicObjTemp = _this.Respondent;
            SurveyResultRespondent comparerIntrinsicObjTemp2 = objTemp.Respondent;
            // This link is entered only after CompareBySurveyKeysWithComparer found all four of
            // its keys equal under comp.
            value = comparerIntrinsicObjTemp.CompareTo(comparerIntrinsicObjTemp2, comp);
            if (value >= 0)
            {
                if (value <= 0)
                {
                    LocationId.T comparerIntrinsicObjTemp3 = _this.LocationId;
                    LocationId.T comparerIntrinsicObjTemp4 = objTemp.LocationId;
                    value = comparerIntrinsicObjTemp3.CompareTo(comparerIntrinsicObjTemp4, comp);
                    if (value >= 0)
                    {
                        if (value <= 0)
                        {
                            value = string.CompareOrdinal(_this.SupervisorInstructions, objTemp.SupervisorInstructions);
                            if (value >= 0)
                            {
                                if (value <= 0)
                                {
                                    // DateAssigned goes through comp, unlike
                                    // SupervisorInstructions just above.
                                    value = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTime>(comp, _this.DateAssigned, objTemp.DateAssigned);
                                    if (value >= 0)
                                    {
                                        if (value <= 0)
                                        {
                                            // Passes the same comp on to the last link, so one
                                            // comparer governs every field except the ordinal
                                            // string check.
                                            return CompareByStatusAndTimesWithComparer(comp, _this, objTemp, null);
                                        }
                                    }
                                    return value;
                                }
                            }
                            return value;
                        }
                    }
                    return value;
                }
            }
            return value;
        }
        /// <summary>
        /// Entry point of the comparer-based ordering. It uses the same four keys as
        /// CompareBySurveyKeys and then hands a full tie to
        /// CompareByRespondentAndLocationWithComparer.
        /// </summary>
        internal static int CompareBySurveyKeysWithComparer(IComparer comp, ScoutTask _this, ScoutTask objTemp, Unit unitVar)
        {
            int value;
            UserId.T comparerIntrinsicObjTemp = _this.CreatedBySupervisor;
            UserId.T comparerIntrinsicObjTemp2 = objTemp.CreatedBySupervisor;
            // comp is used as supplied. This method adds no fallback to GenericComparer.
            value = comparerIntrinsicObjTemp.CompareTo(comparerIntrinsicObjTemp2, comp);
            if (value >= 0)
            {
                if (value <= 0)
                {
                    // Worker reuses the UserId.T locals that held CreatedBySupervisor, which is
                    // possible because both fields have the same type.
                    comparerIntrinsicObjTemp = _this.Worker;
                    comparerIntrinsicObjTemp2 = objTemp.Worker;
                    value = comparerIntrinsicObjTemp.CompareTo(comparerIntrinsicObjTemp2, comp);
                    if (value >= 0)
                    {
                        if (value <= 0)
                        {
                            SurveyId.T comparerIntrinsicObjTemp3 = _this.SurveyId;
                            SurveyId.T comparerIntrinsicObjTemp4 = objTemp.SurveyId;
                            value = comparerIntrinsicObjTemp3.CompareTo(comparerIntrinsicObjTemp4, comp);
                            if (value >= 0)
                            {
                                if (value <= 0)
                                {
                                    RouteId.T comparerIntrinsicObjTemp5 = _this.RouteId;
                                    RouteId.T comparerIntrinsicObjTemp6 = objTemp.RouteId;
                                    value = comparerIntrinsicObjTemp5.CompareTo(comparerIntrinsicObjTemp6, comp);
                                    if (value >= 0)
                                    {
                                        if (value <= 0)
                                        {
                                            // A tie on all four keys continues with the same comp
                                            // into the middle link.
                                            return CompareByRespondentAndLocationWithComparer(comp, _this, objTemp, null);
                                        }
                                    }
                                    return value;
                                }
                            }
                            return value;
                        }
                    }
                    return value;
                }
            }
            return value;
        }
        // hash
        internal static int ComputeHashWithComparer(IEqualityComparer comp, ScoutTask _this, Unit unitVar)
        {
            // Folds each field hash h into num as num = -1640531527 + h + (num << 6) + (num >> 2).
            // Fields go in the reverse of the equality order: ClientId first, Id
            // last. Worked first step: num starts at 0, so a client hash of 5 gives -1640531527 +
            // 5 = -1640531522. The sums rely on unchecked wrap-around; in a checked context they
            // would throw OverflowException. The >> is an arithmetic shift, so a negative num
            // keeps its sign. Reordering these lines changes every hash value but not which tasks
            // are equal.
            int num = 0;
            num = -1640531527 + (_this.ClientId.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            // Each step mixes the running value before adding the next hash. For example, if num
            // were 4, (num << 6) + (num >> 2) is 256 + 1 = 257, which is added to -1640531527 and
            // the LastUpdated hash.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTime>(comp, _this.LastUpdated) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTime>(comp, _this.DateRequired) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (_this.StatusInfo.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (_this.Status.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTime>(comp, _this.DateAssigned) + ((num << 6) + (num >> 2)));
            // num2 holds the same constant the other steps add inline. This step is spelled out
            // separately only so that the null test on the string can sit before the fold.
            int num2 = -1640531527;
            // A null SupervisorInstructions hashes as 0, which matches the string == check, where
            // two nulls are equal. string.GetHashCode ignores comp and is ordinal, in line with
            // that check. On runtimes that randomize string hashing it differs from one process to
            // the next, so these hashes do not stay the same across runs.
            string respondentCode = _this.SupervisorInstructions;
            int num3;
            if (!(respondentCode == null))
            {
                num3 = respondentCode.GetHashCode();
            }
            else
            {
                num3 = 0;
            }
            // Same fold as the other lines, with num3 standing in for the field hash.
            num = num2 + (num3 + ((num << 6) + (num >> 2)));
            num = -1640531527 + (_this.LocationId.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (_this.Respondent.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (_this.RouteId.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (_this.SurveyId.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (_this.Worker.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (_this.CreatedBySupervisor.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            // Id is folded in last. Together with the thirteen fields above, the hash reads the
            // same fourteen fields that the two comparer-based equality methods test, so tasks
            // those methods call equal get equal hashes, as long as each field's hash agrees with
            // its Equals under comp.
            num = -1640531527 + (_this.Id.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            // The result can be any int, including negative values, because every step wraps
            // around.
            return num;
        }
        // equality
        internal static bool EqualsFromLocationToClient(ScoutTask _this, ScoutTask pat, IEqualityComparer comp, Unit unitVar)
        {
            // Second half of comparer-based task equality, from LocationId through
            // ClientId. It returns false at the first field that differs. SupervisorInstructions
            // uses string ==, an ordinal match in which two nulls are equal.
            LocationId.T objTemp = _this.LocationId;
            LocationId.T objTemp2 = pat.LocationId;
            // && stops at the first false operand, so SupervisorInstructions and DateAssigned are
            // read only when the LocationIds match under comp.
            if (objTemp.Equals(objTemp2, comp) && (_this.SupervisorInstructions == pat.SupervisorInstructions)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTime>(comp, _this.DateAssigned, pat.DateAssigned))
            {
                ScoutTaskStatus objTemp3 = _this.Status;
                ScoutTaskStatus r = pat.Status;
                if (objTemp3.Equals(r, comp))
                {
                    ScoutTaskStatusInfo objTemp4 = _this.StatusInfo;
                    ScoutTaskStatusInfo memberEquality = pat.StatusInfo;
                    if (objTemp4.Equals(memberEquality, comp))
                    {
                        DateTime g = _this.DateRequired;
                        // DateRequired equality goes through comp, matching how
                        // ComputeHashWithComparer hashes it.
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTime>(comp, g, pat.DateRequired))
                        {
                            DateTime comparerIntrinsicObjTemp = _this.LastUpdated;
                            DateTime comparerIntrinsicObjTemp2 = pat.LastUpdated;
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTime>(comp, comparerIntrinsicObjTemp,
                                comparerIntrinsicObjTemp2))
                            {
                                ClientId.T objTemp5 = _this.ClientId;
                                ClientId.T s = pat.ClientId;
                                // ClientId is the last field tested, and its comparer-based Equals
                                // result is returned as the answer for the whole task.
                                return objTemp5.Equals(s, comp);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            // Reached when LocationId, SupervisorInstructions or DateAssigned differs.
            return false;
        }
        /// <summary>
        /// Entry point of comparer-based task equality: Id, CreatedBySupervisor, Worker, SurveyId,
        /// RouteId, Respondent, then EqualsFromLocationToClient. The id is tested first, so tasks
        /// with different ids stop after one check.
        /// </summary>
        internal static bool EqualsFromTaskIdToRespondent(ScoutTask _this, ScoutTask pat, IEqualityComparer comp, Unit unitVar)
        {
            ScoutTaskId.T objTemp = _this.Id;
            ScoutTaskId.T comparerIntrinsicObjTemp = pat.Id;
            // Id is compared under comp like the other fields, though no compare method reads it.
            if (objTemp.Equals(comparerIntrinsicObjTemp, comp))
            {
                UserId.T comparerIntrinsicObjTemp2 = _this.CreatedBySupervisor;
                UserId.T r = pat.CreatedBySupervisor;
                if (comparerIntrinsicObjTemp2.Equals(r, comp))
                {
                    UserId.T objTemp3 = _this.Worker;
                    UserId.T objTemp4 = pat.Worker;
                    if (objTemp3.Equals(objTemp4, comp))
                    {
                        SurveyId.T objTemp5 = _this.SurveyId;
                        SurveyId.T objTemp6 = pat.SurveyId;
                        if (objTemp5.Equals(objTemp6, comp))
                        {
                            RouteId.T objTemp7 = _this.RouteId;
                            RouteId.T objTemp8 = pat.RouteId;
                            if (objTemp7.Equals(objTemp8, comp))
                            {
                                SurveyResultRespondent g = _this.Respondent;
                                SurveyResultRespondent comparerIntrinsicObjTemp3 = pat.Respondent;
                                if (g.Equals(comparerIntrinsicObjTemp3, comp))
                                {
                                    // Only tasks that match on all six leading fields reach the
                                    // second half, which decides the rest.
                                    return EqualsFromLocationToClient(_this, pat, comp, null);
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            // Reached at once when the ids differ.
            return false;
        }
        // compare
        internal static int CompareStatusInfo(ScoutTaskStatusInfo _this, ScoutTaskStatusInfo obj, Unit unitVar)
        {
            // Only obj is tested for null. A null obj returns 1, so any value sorts after null,
            // while _this is read without a test.
            if (!(obj is null))
            {
                int num = _this._tag;
                ScoutTaskStatusInfo scoutTaskStatusInfo = obj;
                int tag = scoutTaskStatusInfo._tag;
                // Values of different cases never compare payloads. They are ordered by tag alone
                // at the return below.
                if ((num == tag))
                {
                    // Tags 1 to 4 carry a payload that is cast out and compared with
                    // GenericComparer. Any other equal tag falls through to the 0 below.
                    switch (_this.Tag)
                    {
                        case 1:
                            {
                                // The cast cannot fail, because the tags were just found equal and
                                // tag 1 selects this case for both values.
                                ScoutTaskStatusInfo.StartedByScoutInfo comparerIntrinsicObj = (ScoutTaskStatusInfo.StartedByScoutInfo) _this;
                                IComparer comp = LanguagePrimitives.GenericComparer;
                                ScoutTaskStatusInfo.StartedByScoutInfo comparerIntrinsicObjTemp =
                                    (ScoutTaskStatusInfo.StartedByScoutInfo) scoutTaskStatusInfo;
                                ScoutTaskStarted item = comparerIntrinsicObj.Item;
                                ScoutTaskStarted item2 = comparerIntrinsicObjTemp.Item;
                                return item.CompareTo(item2, comp);
                            }
                        case 2:
                            {
                                ScoutTaskStatusInfo.CompletedByScoutInfo comparerIntrinsicObj2 = (ScoutTaskStatusInfo.CompletedByScoutInfo) _this;
                                IComparer comp2 = LanguagePrimitives.GenericComparer;
                                ScoutTaskStatusInfo.CompletedByScoutInfo comparerIntrinsicObjTemp2 = (ScoutTaskStatusInfo.CompletedByScoutInfo) obj;
                                ScoutTaskCompleted item3 = comparerIntrinsicObj2.Item;
                                ScoutTaskCompleted item4 = comparerIntrinsicObjTemp2.Item;
                                return item3.CompareTo(item4, comp2);
                            }
                        case 3:
                            {
                                ScoutTaskStatusInfo.CancelledByScoutInfo comparerIntrinsicObj3 = (ScoutTaskStatusInfo.CancelledByScoutInfo) _this;
                                IComparer comp3 = LanguagePrimitives.GenericComparer;
                                ScoutTaskStatusInfo.CancelledByScoutInfo comparerIntrinsicObjTemp3 = (ScoutTaskStatusInfo.CancelledByScoutInfo) obj;
                                ScoutTaskCancelled item5 = comparerIntrinsicObj3.Item;
                                ScoutTaskCancelled item6 = comparerIntrinsicObjTemp3.Item;
                                return item5.CompareTo(item6, comp3);
                            }
                        case 4:
                            {
                                ScoutTaskStatusInfo.CancelledBySupervisorInfo comparerIntrinsicObj4 =
                                    (ScoutTaskStatusInfo.CancelledBySupervisorInfo) _this;
                                IComparer comp4 = LanguagePrimitives.GenericComparer;
                                ScoutTaskStatusInfo.CancelledBySupervisorInfo comparerIntrinsicObjTemp4 =
                                    (ScoutTaskStatusInfo.CancelledBySupervisorInfo) obj;
                                SupervisorTaskCancelled item7 = comparerIntrinsicObj4.Item;
                                SupervisorTaskCancelled item8 = comparerIntrinsicObjTemp4.Item;
                                return item7.CompareTo(item8, comp4);
                            }
                    }
                    // Two values with the same tag outside 1 to 4 compare as 0 without anything
                    // else being read.
                    return 0;
                }
                // The tag difference orders different cases. For example, tag 1 against tag 3
                // gives 1 - 3 = -2, so a StartedByScoutInfo sorts before a CancelledByScoutInfo.
                // Only the sign carries meaning.
                return num - tag;
            }
            return 1;
        }
        internal static int CompareStatusInfoWithComparer(IComparer comp, ScoutTaskStatusInfo _this, object obj,
            ScoutTaskStatusInfo objTemp, Unit unitVar)
        {
            // The null test looks at obj, cast to ScoutTaskStatusInfo, and that cast throws
            // InvalidCastException when obj is a non-null object of another type. Tags and
            // payloads are then read from objTemp, not from obj.
            if ((ScoutTaskStatusInfo) obj != null)
            {
                int num = _this._tag;
                ScoutTaskStatusInfo scoutTaskStatusInfo = objTemp;
                int tag = scoutTaskStatusInfo._tag;
                if ((num == tag))
                {
                    // Same case split as CompareStatusInfo, but each payload is compared with the
                    // caller's comp instead of GenericComparer.
                    switch (_this.Tag)
                    {
                        case 1:
                        {
                            ScoutTaskStatusInfo.StartedByScoutInfo comparerIntrinsicObj = (ScoutTaskStatusInfo.StartedByScoutInfo) _this;
                            ScoutTaskStatusInfo.StartedByScoutInfo comparerIntrinsicObjTemp =
                                (ScoutTaskStatusInfo.StartedByScoutInfo) scoutTaskStatusInfo;
                            ScoutTaskStarted item = comparerIntrinsicObj.Item;
                            ScoutTaskStarted item2 = comparerIntrinsicObjTemp.Item;
                            return item.CompareTo(item2, comp);
                        }
                        case 2:
                        {
                            ScoutTaskStatusInfo.CompletedByScoutInfo comparerIntrinsicObj2 = (ScoutTaskStatusInfo.CompletedByScoutInfo) _this;
                            ScoutTaskStatusInfo.CompletedByScoutInfo comparerIntrinsicObjTemp2 =
                                (ScoutTaskStatusInfo.CompletedByScoutInfo) scoutTaskStatusInfo;
                            ScoutTaskCompleted item3 = comparerIntrinsicObj2.Item;
                            ScoutTaskCompleted item4 = comparerIntrinsicObjTemp2.Item;
                            return item3.CompareTo(item4, comp);
                        }
                        case 3:
                        {
                            ScoutTaskStatusInfo.CancelledByScoutInfo comparerIntrinsicObj3 = (ScoutTaskStatusInfo.CancelledByScoutInfo) _this;
                            ScoutTaskStatusInfo.CancelledByScoutInfo comparerIntrinsicObjTemp3 =
                                (ScoutTaskStatusInfo.CancelledByScoutInfo) scoutTaskStatusInfo;
                            ScoutTaskCancelled item5 = comparerIntrinsicObj3.Item;
                            ScoutTaskCancelled item6 = comparerIntrinsicObjTemp3.Item;
                            return item5.CompareTo(item6, comp);
                        }
                        case 4:
                        {
                            ScoutTaskStatusInfo.CancelledBySupervisorInfo comparerIntrinsicObj4 = (ScoutTaskStatusInfo.CancelledBySupervisorInfo) _this;
                            ScoutTaskStatusInfo.CancelledBySupervisorInfo comparerIntrinsicObjTemp4 =
                                (ScoutTaskStatusInfo.CancelledBySupervisorInfo) scoutTaskStatusInfo;
                            SupervisorTaskCancelled item7 = comparerIntrinsicObj4.Item;
                            SupervisorTaskCancelled item8 = comparerIntrinsicObjTemp4.Item;
                            return item7.CompareTo(item8, comp);
                        }
                        default:
                            // Equal tags outside 1 to 4 count as equal, the same as in
                            // CompareStatusInfo.
                            return 0;
                    }
                }
                // The cases order by tag difference here too, so this method and CompareStatusInfo
                // rank the cases alike.
                return num - tag;
            }
            return 1;
        }
        // equals
        internal static bool EqualsStatusInfoWithComparer(ScoutTaskStatusInfo _this, object obj, IEqualityComparer comp, Unit unitVar)
        {
            // The as-cast turns null or an object of another type into null, so such arguments
            // give false below instead of throwing.
            ScoutTaskStatusInfo comparerIntrinsicObj = obj as ScoutTaskStatusInfo;
            if (!(comparerIntrinsicObj is null))
            {
                int num = _this._tag;
                ScoutTaskStatusInfo scoutTaskStatusInfo = comparerIntrinsicObj;
                int tag = scoutTaskStatusInfo._tag;
                if ((num == tag))
                {
                    // For equal tags 1 to 4, the payloads are tested with the caller's comp. Tags
                    // outside that range need no payload check.
                    switch (_this.Tag)
                    {
                        case 1:
                            {
                                ScoutTaskStatusInfo.StartedByScoutInfo comparerIntrinsicObj2 = (ScoutTaskStatusInfo.StartedByScoutInfo) _this;
                                ScoutTaskStatusInfo.StartedByScoutInfo comparerIntrinsicObjTemp = (ScoutTaskStatusInfo.StartedByScoutInfo) scoutTaskStatusInfo;
                                ScoutTaskStarted item = comparerIntrinsicObj2.Item;
                                ScoutTaskStarted item2 = comparerIntrinsicObjTemp.Item;
                                return item.Equals(item2, comp);
                            }
                        case 2:
                            {
                                ScoutTaskStatusInfo.CompletedByScoutInfo comparerIntrinsicObj3 = (ScoutTaskStatusInfo.CompletedByScoutInfo) _this;
                                ScoutTaskStatusInfo.CompletedByScoutInfo comparerIntrinsicObjTemp2 =
                                    (ScoutTaskStatusInfo.CompletedByScoutInfo) scoutTaskStatusInfo;
                                ScoutTaskCompleted item3 = comparerIntrinsicObj3.Item;
                                ScoutTaskCompleted item4 = comparerIntrinsicObjTemp2.Item;
                                return item3.Equals(item4, comp);
                            }
                        case 3:
                            {
                                ScoutTaskStatusInfo.CancelledByScoutInfo comparerIntrinsicObj4 = (ScoutTaskStatusInfo.CancelledByScoutInfo) _this;
                                ScoutTaskStatusInfo.CancelledByScoutInfo comparerIntrinsicObjTemp3 =
                                    (ScoutTaskStatusInfo.CancelledByScoutInfo) scoutTaskStatusInfo;
                                ScoutTaskCancelled item5 = comparerIntrinsicObj4.Item;
                                ScoutTaskCancelled item6 = comparerIntrinsicObjTemp3.Item;
                                return item5.Equals(item6, comp);
                            }
                        case 4:
                            {
                                ScoutTaskStatusInfo.CancelledBySupervisorInfo comparerIntrinsicObj5 = (ScoutTaskStatusInfo.CancelledBySupervisorInfo) _this;
                                ScoutTaskStatusInfo.CancelledBySupervisorInfo comparerIntrinsicObjTemp4 =
                                    (ScoutTaskStatusInfo.CancelledBySupervisorInfo) scoutTaskStatusInfo;
                                SupervisorTaskCancelled item7 = comparerIntrinsicObj5.Item;
                                SupervisorTaskCancelled item8 = comparerIntrinsicObjTemp4.Item;
                                return item7.Equals(item8, comp);
                            }
                    }
                    // Two values with the same tag outside 1 to 4 are equal without further
                    // checks.
                    return true;
                }
                // Values of different cases are never equal, whatever their payloads hold.
                return false;
            }
            return false;
        }
        /// <summary>
        /// Field equality from RouteId through ClientId, using each field's own Equals
        /// without an IEqualityComparer. Id, CreatedBySupervisor, Worker and SurveyId are not read
        /// here. The DateTime fields match only on equal ticks, and the first mismatch ends the
        /// check.
        /// </summary>
        internal static bool EqualsScoutTaskFields(ScoutTask _this, ScoutTask obj, Unit unitVar)
        {
            // The operands run left to right and stop at the first false one, so later fields,
            // including the three DateTime checks, are read only while every earlier field
            // matches.
            if (_this.RouteId.Equals(obj.RouteId) &&
                _this.Respondent.Equals(obj.Respondent) &&
                _this.LocationId.Equals(obj.LocationId) && (_this.SupervisorInstructions == obj.SupervisorInstructions) &&
                LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTime>(_this.DateAssigned, obj.DateAssigned) &&
                _this.Status.Equals(obj.Status) &&
                _this.StatusInfo.Equals(obj.StatusInfo) &&
                LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTime>(_this.DateRequired, obj.DateRequired) &&
                LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTime>(_this.LastUpdated, obj.LastUpdated))
            {
                // Only reached when every field from RouteId to LastUpdated matches. The ClientId
                // result then decides the answer.
                return _this.ClientId.Equals(obj.ClientId);
            }
            return false;
        }
    }
}
