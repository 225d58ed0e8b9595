/*
 * Gives each entity kind its own identifier type: a module holding a sealed, serializable T that
 * wraps one Guid through SingleCaseUnion<T, Guid>. The F# union-case mapping on its New factory
 * lets it read as a single-case union. Callers supply the Guid, and nothing here generates one.
 * LocationId, UserId, ScoutTaskId and SurveyResultId add a create shortcut, and LocationId alone
 * adds a value accessor that unwraps the id again.
 */
using System;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    /// <summary>
    /// The identifier modules that sit beside Model.Identifiers.cs: the same contract as
    /// QuestionRuleId, each with its own T, so ids of different kinds never compare equal.
    /// </summary>
    public static class CustomerId
    {
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class T : SingleCaseUnion<T, Guid>
        {
            /// <summary>
            /// Internal, so code outside Jalveren.Core and Jalveren.Core.Mobile, the assembly
            /// granted its internals, builds an id only through the public factory.
            /// </summary>
            internal T(Guid item) : base(item) { }

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static T NewCustomerId(Guid item) { return new T(item); }
        }
    }

    public static class SurveyId
    {
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class T : SingleCaseUnion<T, Guid>
        {
            internal T(Guid item) : base(item) { }

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static T NewSurveyId(Guid item) { return new T(item); }
        }
    }

    public static class ClientId
    {
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class T : SingleCaseUnion<T, Guid>
        {
            internal T(Guid item) : base(item) { }

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static T NewClientId(Guid item) { return new T(item); }
        }
    }

    public static class LocationId
    {
        /// <summary>
        /// Gives the same result as calling T.NewLocationId directly.
        /// </summary>
        public static T create(Guid id)
        {
            return T.NewLocationId(id);
        }

        /// <summary>
        /// Reads the wrapped Guid back, so value(create(g)) returns g; a null id throws
        /// NullReferenceException.
        /// </summary>
        public static Guid value(T id)
        {
            return id.item;
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class T : SingleCaseUnion<T, Guid>
        {
            internal T(Guid item) : base(item) { }

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static T NewLocationId(Guid item) { return new T(item); }
        }
    }

    public static class RouteId
    {
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class T : SingleCaseUnion<T, Guid>
        {
            internal T(Guid item) : base(item) { }

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static T NewRouteId(Guid item) { return new T(item); }
        }
    }

    public static class UserId
    {
        /// <summary>
        /// Shortcut for T.NewUserId. UserId.T is the type of both a task's supervisor and its
        /// worker, so the two can be swapped without a compile error.
        /// </summary>
        public static T create(Guid id)
        {
            return T.NewUserId(id);
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class T : SingleCaseUnion<T, Guid>
        {
            internal T(Guid item) : base(item) { }

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static T NewUserId(Guid item) { return new T(item); }
        }
    }

    public static class ScoutTaskId
    {
        /// <summary>
        /// Shortcut for T.NewScoutTaskId; ScoutTask orders and compares by this id before any other
        /// field.
        /// </summary>
        public static T create(Guid id)
        {
            return T.NewScoutTaskId(id);
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class T : SingleCaseUnion<T, Guid>
        {
            internal T(Guid item) : base(item) { }

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static T NewScoutTaskId(Guid item) { return new T(item); }
        }
    }

    public static class SurveyResultId
    {
        /// <summary>
        /// Shortcut for T.NewSurveyResultId, the id that the started, completed and cancelled task
        /// records point to.
        /// </summary>
        public static T create(Guid id)
        {
            return T.NewSurveyResultId(id);
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class T : SingleCaseUnion<T, Guid>
        {
            internal T(Guid item) : base(item) { }

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static T NewSurveyResultId(Guid item) { return new T(item); }
        }
    }

    /// <summary>
    /// Has no create shortcut; ids of this kind are made with NewSurveyQuestionResultId.
    /// </summary>
    public static class SurveyQuestionResultId
    {
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class T : SingleCaseUnion<T, Guid>
        {
            internal T(Guid item) : base(item) { }

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static T NewSurveyQuestionResultId(Guid item) { return new T(item); }
        }
    }
}
