/*
 * Defines one nested subclass of DomainMessage for each failure that master-data handling can
 * report, covering clients, locations, routes, users and supervisor, scout and respondent imports.
 * Every subclass follows the same pattern. Its internal constructor passes a fixed number to the
 * base DomainMessage constructor and keeps one string in a read-only field, which the public Item
 * property returns. The numbers run from 78 through 101 without gaps or repeats, one per class, so
 * each number identifies exactly one kind of message. Only code in the same assembly can create
 * these messages, while any caller can read them.
 */
using Chessie.ErrorHandling;
using System;
using System.Runtime.Serialization.Json;

namespace Jalveren.Core
{
    #region Errors

    /// <summary>
    /// A Domain message
    /// </summary>
    public partial class DomainMessage {

        #region Client

        #region Client
        /// <summary>
        /// [Serializable] makes the runtime serializer include this type's instance fields, so the
        /// item string travels with the message.
        /// </summary>
        [Serializable]
        public class ClientCodeDupe : DomainMessage
        {
            /// <summary>
            /// Set once in the constructor and never reassigned, so a message's detail cannot
            /// change after it is created.
            /// </summary>
            internal readonly String item;
            /// <summary>
            /// Pins this kind to number 78. The item is stored as given, with no check for null or
            /// empty, so Item returns a null argument unchanged. For example, new
            /// ClientCodeDupe("C01") carries 78 and its Item returns "C01".
            /// </summary>
            internal ClientCodeDupe(String item) : base(78) => this.item = item;
            /// <summary>
            /// Read-only public view of the internal field; other assemblies can read the detail
            /// but cannot set it.
            /// </summary>
            public String Item => item;
        }

        /// <summary>
        /// Number 79 identifies this kind. Like its neighbours, it accepts any string, and checking
        /// the name is left to the code that creates the message.
        /// </summary>
        [Serializable]
        public class InvalidClientName : DomainMessage
        {
            internal readonly String item;
            internal InvalidClientName(String item) : base(79) => this.item = item;
            public String Item => item;
        }
               
        [Serializable]
        public class InvalidClientCode : DomainMessage
        {
            internal readonly String item;
            internal InvalidClientCode(String item) : base(80) => this.item = item;
            public String Item => item;
        }

        /// <summary>
        /// Location messages 81 through 83 sit in the Client region but keep their own numbers, so
        /// they stay distinct from the client messages 78 through 80.
        /// </summary>
        [Serializable]
        public class LocationCodeDupe : DomainMessage
        {
            internal readonly String item;
            internal LocationCodeDupe(String item) : base(81) => this.item = item;
            public String Item => item;
        }
        [Serializable]
        public class InvalidLocationName : DomainMessage
        {
            internal readonly String item;
            internal InvalidLocationName(String item) : base(82) => this.item = item;
            public String Item => item;
        }
        [Serializable]
        public class InvalidLocationCode : DomainMessage
        {
            internal readonly String item;
            internal InvalidLocationCode(String item) : base(83) => this.item = item;
            public String Item => item;
        }
        #endregion

        #region Location
        /// <summary>
        /// Location import has an invalid ClientCode
        /// </summary>
        [Serializable]
        public class LocationImportInvalidClientCode : DomainMessage
        {
            /// <summary>
            /// The import-time location messages take numbers 84 through 86, continuing straight on
            /// from the plain location messages.
            /// </summary>
            internal readonly String item;
            internal LocationImportInvalidClientCode(String item) : base(84) => this.item = item;
            public String Item => item;
        }

        /// <summary>
        /// Location import has an invalid Parent Location
        /// </summary>
        [Serializable]
        public class LocationImportInvalidParentLocation : DomainMessage
        {
            internal readonly String item;
            internal LocationImportInvalidParentLocation(String item) : base(85) => this.item = item;
            public String Item => item;
        }

        /// <summary>
        /// Location import has an invalid location hierarchy.
        /// </summary>
        [Serializable]
        public class LocationImportLocationStructureInvalid : DomainMessage
        {
            /// <summary>
            /// As in every class here, one string is the only detail the message holds, so any
            /// description of the broken hierarchy has to fit into Item.
            /// </summary>
            internal readonly String item;
            internal LocationImportLocationStructureInvalid(String item) : base(86) => this.item = item;
            public String Item => item;
        }
        #endregion

        #region Route
        /// <summary>
        /// Tried to work with a Route's name, but the value produced validation errors.
        /// </summary>
        [Serializable]
        public class InvalidRouteName : DomainMessage
        {
            internal readonly String item;
            internal InvalidRouteName(String item) : base(87) => this.item = item;
            public String Item => item;
        }

        /// <summary>
        /// Tried to create a uniquie Route, but the RouteCode was already in use.
        /// </summary>
        [Serializable]
        public class RouteCodeDupe : DomainMessage
        {
            /// <summary>
            /// Numbers 87 through 90 belong to routes. A new message added anywhere in this list
            /// needs a number that no other class here uses.
            /// </summary>
            internal readonly String item;
            internal RouteCodeDupe(String item) : base(88) => this.item = item;
            public String Item => item;
        }
        /// <summary>
        /// Tried to work with a Route's RouteCode, but the value produced validation errors.
        /// </summary>
        [Serializable]
        public class InvalidRouteCode : DomainMessage
        {
            internal readonly String item;
            internal InvalidRouteCode(String item) : base(89) => this.item = item;
            public String Item => item;
        }

        /// <summary>
        /// Tried to lookup a Route profile, but the lookup returned no match.
        /// </summary>
        [Serializable]
        public class FailedToLookupRoute : DomainMessage
        {
            internal readonly String item;
            /// <summary>
            /// Number 90 closes the route group. Item holds whatever text the caller supplied for
            /// the failed lookup.
            /// </summary>
            internal FailedToLookupRoute(String item) : base(90) => this.item = item;
            public String Item => item;
        }
        #endregion
        #region User
        /// <summary>
        /// Tried to work with a User's lastname, but the value produced validation errors.
        /// </summary>
        [Serializable]
        public class InvalidUserLastName : DomainMessage
        {
            internal readonly String item;
            internal InvalidUserLastName(String item) : base(91) => this.item = item;
            public String Item => item;
        }

        /// <summary>
        /// Tried to add a user, but another user had the same usercode.
        /// </summary>
        [Serializable]
        public class UserCodeDupe: DomainMessage
        {
            internal readonly String item;
            /// <summary>
            /// The user messages take numbers 91 through 93, in the order they are declared.
            /// </summary>
            internal UserCodeDupe(String item) : base(92) => this.item = item;
            public String Item => item;
        }

        /// <summary>
        /// A user code value is invalid.
        /// </summary>
        [Serializable]
        public class InvalidUserCode : DomainMessage
        {
            internal readonly String item;
            internal InvalidUserCode(String item) : base(93) => this.item = item;
            public String Item => item;
        }
        #endregion
        #region Role

        #region Supervisor
        /// <summary>
        /// Supervisor import messages use numbers 94 and 95. The client-code case keeps its own
        /// number, separate from the scout and respondent client-code cases.
        /// </summary>
        [Serializable]
        public class SupervisorImportInvalidClientCode : DomainMessage
        {
            internal readonly String item;
            internal SupervisorImportInvalidClientCode(String item) : base(94) => this.item = item;
            public String Item => item;
        }
        [Serializable]
        public class SupervisorImportError : DomainMessage
        {
            internal readonly String item;
            internal SupervisorImportError(String item) : base(95) => this.item = item;
            public String Item => item;
        }
        #endregion

        #region Scout

        /// <summary>
        /// Scout import messages take numbers 96 through 98. Each invalid reference, client or
        /// supervisor, gets its own number rather than sharing the general ScoutImportError number.
        /// </summary>
        [Serializable]
        public class ScoutImportInvalidClientCode : DomainMessage
        {
            internal readonly String item;
            internal ScoutImportInvalidClientCode(String item) : base(96) => this.item = item;
            public String Item => item;
        }

        [Serializable]
        public class ScoutImportInvalidSupervisorCode : DomainMessage
        {
            internal readonly String item;
            internal ScoutImportInvalidSupervisorCode(String item) : base(97) => this.item = item;
            public String Item => item;
        }

        /// <summary>
        /// Number 98 is the scout group's catch-all. Callers can tell it apart from the specific
        /// invalid-code cases by number or by type.
        /// </summary>
        [Serializable]
        public class ScoutImportError : DomainMessage
        {
            internal readonly String item;
            internal ScoutImportError(String item) : base(98) => this.item = item;
            public String Item => item;
        }
        #endregion

        #region Respondent
        /// <summary>
        /// Respondent import messages use numbers 99 through 101, which run to the end of this
        /// file's range.
        /// </summary>
        [Serializable]
        public class RespondentImportInvalidClientCode : DomainMessage
        {
            internal readonly String item;
            internal RespondentImportInvalidClientCode(String item) : base(99) => this.item = item;
            public String Item => item;
        }

        [Serializable]
        public class RespondentImportInvalidLocationCode : DomainMessage
        {
            internal readonly String item;
            internal RespondentImportInvalidLocationCode(String item) : base(100) => this.item = item;
            public String Item => item;
        }

        [Serializable]
        public class RespondentImportError : DomainMessage
        {
            internal readonly String item;
            /// <summary>
            /// Number 101 is the highest in this file, so a new message added here would take the
            /// next free number unless some other class already uses it.
            /// </summary>
            internal RespondentImportError(String item) : base(101) => this.item = item;
            public String Item => item;
        }
        #endregion
        #endregion

        #endregion
    }

    #endregion
}
