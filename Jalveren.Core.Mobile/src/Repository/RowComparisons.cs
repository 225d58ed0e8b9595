using System.Collections;
using Microsoft.FSharp.Core;

namespace Jalveren.Core.Mobile.Repository
{
    /// <summary>
    /// The field-by-field ordering and hashing F# gives a record, for the row classes and
    /// LocalEntity, which hand these parts to the helpers below: F# generic comparison of each
    /// field in declaration order (strings ordinal, null first), the first difference deciding.
    /// </summary>
    internal static class RowOrder
    {
        internal static int Compare(IComparer comp, object[] these, object[] those)
        {
            for (int i = 0; i < these.Length; i++)
            {
                int order = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp ?? LanguagePrimitives.GenericComparer, these[i], those[i]);
                if (order != 0)
                {
                    return order;
                }
            }
            return 0;
        }

        /// <summary>
        /// Hashes every field Equals compares, so equal rows hash alike.
        /// </summary>
        internal static int Hash(object[] fields)
        {
            return LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(LanguagePrimitives.GenericEqualityComparer, fields);
        }
    }

    /// <summary>
    /// LocalEntity's ordering: ID, EntityId, the entity, EntityType.
    /// </summary>
    internal static class LocalEntityComparison
    {
        internal static class ByFields
        {
            static object[] Fields<a>(LocalEntity<a> e) => new object[] { e.id, e.entityId, e.entity, e.entityType };

            internal static int Compare<a>(LocalEntity<a> @this, LocalEntity<a> obj, Unit unitVar) => RowOrder.Compare(null, Fields(@this), Fields(obj));

            internal static int CompareWith<a>(IComparer comp, LocalEntity<a> @this, object obj, LocalEntity<a> other, Unit unitVar) =>
                other == null ? 1 : RowOrder.Compare(comp, Fields(@this), Fields(other));
        }
    }

    internal static class RecordComparison
    {
        internal static class MobileLog
        {
            static object[] Fields(MobileLogDb r) => new object[] { r._id, r._entityId, r._timeStamp, r._logType, r._serialized };

            internal static int Compare(MobileLogDb @this, MobileLogDb obj, Unit unitVar) => CompareWith(null, @this, obj, unitVar);

            internal static int CompareWith(IComparer comp, MobileLogDb @this, MobileLogDb obj, Unit unitVar) => RowOrder.Compare(comp, Fields(@this), Fields(obj));
        }

        /// <summary>
        /// The fields after ID (ScoutTaskDb orders by ID itself), and the hash over all of them.
        /// </summary>
        internal static class ScoutTask
        {
            static object[] Rest(ScoutTaskDb r) => new object[] { r._entityId, r._surveyId, r._routeId, r._status, r._serialized };

            internal static int CompareRest(ScoutTaskDb @this, ScoutTaskDb obj, Unit unitVar) => RowOrder.Compare(null, Rest(@this), Rest(obj));

            internal static int CompareRestStructural(ScoutTaskDb @this, ScoutTaskDb obj, Unit unitVar) => CompareRest(@this, obj, unitVar);

            internal static int HashFields(ScoutTaskDb @this, Unit unitVar) => RowOrder.Hash(new object[] { @this._id, Rest(@this) });
        }
    }

    internal static class RouteDbComparison
    {
        static object[] Fields(RouteDb r) => new object[] { r.id, r.entityId, r.clientId, r.name, r.serialized };

        internal static int Compare(RouteDb @this, RouteDb obj, Unit unitVar) => RowOrder.Compare(null, Fields(@this), Fields(obj));

        internal static int CompareStructural(RouteDb @this, RouteDb obj, Unit unitVar) => Compare(@this, obj, unitVar);
    }

    internal static class SurveyResultDbComparison
    {
        static object[] Fields(SurveyResultDb r) => new object[] { r.id, r.entityId, r.surveyDefinitionId, r.status, r.serialized };

        internal static int Compare(SurveyResultDb @this, SurveyResultDb obj, Unit unitVar) => RowOrder.Compare(null, Fields(@this), Fields(obj));

        internal static int CompareStructural(SurveyResultDb @this, SurveyResultDb obj, Unit unitVar) => Compare(@this, obj, unitVar);
    }

    /// <summary>
    /// The fields after ID (the row orders by ID itself), and the hash over all of them.
    /// </summary>
    internal static class SurveyCategoryDbComparison
    {
        static object[] Rest(SurveyCategoryDb r) => new object[] { r.entityId, r.customerId, r.parentCategoryId, r.name, r.serialized };

        internal static int CompareRemaining(SurveyCategoryDb @this, SurveyCategoryDb obj, Unit unitVar) => RowOrder.Compare(null, Rest(@this), Rest(obj));

        internal static int CompareRemainingStructural(SurveyCategoryDb @this, SurveyCategoryDb obj, Unit unitVar) => CompareRemaining(@this, obj, unitVar);

        internal static int HashFields(SurveyCategoryDb @this, Unit unitVar) => RowOrder.Hash(new object[] { @this.id, Rest(@this) });
    }

    /// <summary>
    /// The fields after ID (the row orders by ID itself), and the hash over all of them.
    /// </summary>
    internal static class SurveyDefinitionDbComparison
    {
        static object[] Rest(SurveyDefinitionDb r) => new object[] { r.entityId, r.customerId, r.name, r.categoryId, r.serialized };

        internal static int CompareRemaining(SurveyDefinitionDb @this, SurveyDefinitionDb obj, Unit unitVar) => RowOrder.Compare(null, Rest(@this), Rest(obj));

        internal static int CompareRemainingStructural(SurveyDefinitionDb @this, SurveyDefinitionDb obj, Unit unitVar) => CompareRemaining(@this, obj, unitVar);

        internal static int HashFields(SurveyDefinitionDb @this, Unit unitVar) => RowOrder.Hash(new object[] { @this.id, Rest(@this) });
    }
}
