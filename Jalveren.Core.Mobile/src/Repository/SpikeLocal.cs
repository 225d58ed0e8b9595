/*
 * Turns a sequence of DomainMessage values into one thrown System.Exception whose text lists every
 * message. Each helper formats the messages with the F# "%O" printer, joins the results with a
 * newline-plus-tab separator and throws, so none of them ever returns. All the helpers share the
 * same body and differ only in their declared return type. A caller can therefore place a call
 * wherever an expression of that type is required, for example as the failure branch beside a
 * branch that builds the real value. No state is shared between calls, so they can be made in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;

namespace Jalveren.Core.Mobile.Repository
{
    /// <summary>
    /// Holds no fields, so each helper depends only on the sequence passed to it.
    /// </summary>
    public static class SpikeLocal
    {
        /// <summary>
        /// Used where an EmailAddress.T is expected. The return type exists only so the call
        /// type-checks in that position, because control always leaves through the throw below.
        /// </summary>
        internal static EmailAddress.T FailEmailAddress(IEnumerable<DomainMessage> msgs)
        {
            // Builds the function F# sprintf "%O" would produce, from DomainMessage to string, and
            // maps it over msgs with Seq.map. The mapped sequence is lazy, so no message is
            // formatted until string.Join enumerates it. "%O" renders each value through its
            // ToString override, so the exception text is only as informative as DomainMessage's
            // own ToString. A null element prints as <null> rather than failing.
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            // The separator puts every message after the first on its own tab-indented line:
            // messages A and B give "A", a newline, then a tab and "B". An empty msgs yields an
            // empty exception message, but the exception is still thrown, so an empty sequence
            // never means success here. Because the thrown type is the base Exception, a handler
            // must catch Exception itself.
            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// Same throw as the email helper, typed as PhoneNumber.T so it fits where a phone number
        /// value is expected.
        /// </summary>
        internal static PhoneNumber.T FailPhoneNumber(IEnumerable<DomainMessage> msgs)
        {
            // Each helper carries its own copy of this formatting step, so any change to the
            // message layout has to be repeated in every method of the class.
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// Typed as PostalAddress.T. It throws the joined messages exactly like the helpers above
        /// and never yields an address.
        /// </summary>
        internal static PostalAddress.T FailPostalAddress(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// The numbered User helpers all throw identically. The suffix only gives each a distinct
        /// name, and the User return type lets any of them stand in for a User value.
        /// </summary>
        internal static User FailUser1(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            // The lazy sequence is enumerated inside string.Join. If a DomainMessage's ToString
            // throws, that exception surfaces instead of the one built here.
            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// Same body as FailUser1, so choosing one numbered helper over another changes nothing at
        /// runtime.
        /// </summary>
        internal static User FailUser2(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// Another User-typed copy. It behaves the same way for every input, including an empty
        /// sequence.
        /// </summary>
        internal static User FailUser3(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// User-typed throw. The message order in the text follows the enumeration order of msgs.
        /// </summary>
        internal static User FailUser4(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// User-typed throw with the shared newline-plus-tab layout.
        /// </summary>
        internal static User FailUser5(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// User-typed throw. Duplicate messages are not merged, so a message repeated in msgs
        /// appears once per occurrence in the text.
        /// </summary>
        internal static User FailUser6(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// User-typed throw. The declared type only lets the call appear where a User is required.
        /// </summary>
        internal static User FailUser7(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// User-typed throw, identical in behaviour to the other User helpers.
        /// </summary>
        internal static User FailUser8(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// Last of the User-typed helpers. Like the others, it never returns a User.
        /// </summary>
        internal static User FailUser9(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// Typed as SurveyDefinition. It throws the joined messages and never produces a
        /// definition.
        /// </summary>
        internal static SurveyDefinition FailSurveyDefinition(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// Declares a pair of SurveyItem and SurveyDefinition so the call fits where both are
        /// returned together. Neither element is ever built, because the body always throws.
        /// </summary>
        internal static Tuple<SurveyItem, SurveyDefinition> FailSurveyItem1(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// Pair-typed throw, identical to FailSurveyItem1.
        /// </summary>
        internal static Tuple<SurveyItem, SurveyDefinition> FailSurveyItem2(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// Pair-typed throw. Both tuple slots stay unconstructed because control leaves through the
        /// exception.
        /// </summary>
        internal static Tuple<SurveyItem, SurveyDefinition> FailSurveyItem3(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// Pair-typed throw with the same formatting and separator as every other helper.
        /// </summary>
        internal static Tuple<SurveyItem, SurveyDefinition> FailSurveyItem4(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// The first tuple element here is FSharpOption&lt;SurveyItem&gt;, matching call sites
        /// where the item may be absent. The behaviour is still an unconditional throw, never a
        /// None result.
        /// </summary>
        internal static Tuple<Microsoft.FSharp.Core.FSharpOption<SurveyItem>, SurveyDefinition> FailOptionalSurveyItem1(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// Optional-item pair type. Absence of an item is never signalled through the return value,
        /// only through the exception.
        /// </summary>
        internal static Tuple<Microsoft.FSharp.Core.FSharpOption<SurveyItem>, SurveyDefinition> FailOptionalSurveyItem2(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// Optional-item pair type with the same throwing body.
        /// </summary>
        internal static Tuple<Microsoft.FSharp.Core.FSharpOption<SurveyItem>, SurveyDefinition> FailOptionalSurveyItem3(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// Optional-item pair type. An empty msgs still throws, with an empty message.
        /// </summary>
        internal static Tuple<Microsoft.FSharp.Core.FSharpOption<SurveyItem>, SurveyDefinition> FailOptionalSurveyItem4(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// Optional-item pair type, identical to the other optional helpers.
        /// </summary>
        internal static Tuple<Microsoft.FSharp.Core.FSharpOption<SurveyItem>, SurveyDefinition> FailOptionalSurveyItem5(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// Non-optional pair type again, despite sitting among the optional helpers. It matches
        /// FailSurveyItem1 through FailSurveyItem4 in type and behaviour.
        /// </summary>
        internal static Tuple<SurveyItem, SurveyDefinition> FailSurveyItem5(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// Optional-item pair type. It continues the optional numbering and has the same throwing
        /// body.
        /// </summary>
        internal static Tuple<Microsoft.FSharp.Core.FSharpOption<SurveyItem>, SurveyDefinition> FailOptionalSurveyItem6(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// Optional-item pair type. Each message is formatted once, during the join.
        /// </summary>
        internal static Tuple<Microsoft.FSharp.Core.FSharpOption<SurveyItem>, SurveyDefinition> FailOptionalSurveyItem7(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// Optional-item pair type with the shared "%O" formatting.
        /// </summary>
        internal static Tuple<Microsoft.FSharp.Core.FSharpOption<SurveyItem>, SurveyDefinition> FailOptionalSurveyItem8(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// Optional-item pair type. The exception carries no inner exception, only the joined text.
        /// </summary>
        internal static Tuple<Microsoft.FSharp.Core.FSharpOption<SurveyItem>, SurveyDefinition> FailOptionalSurveyItem9(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// Last optional-item helper. Like the rest, it never returns.
        /// </summary>
        internal static Tuple<Microsoft.FSharp.Core.FSharpOption<SurveyItem>, SurveyDefinition> FailOptionalSurveyItem10(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// Non-optional pair type, same as the earlier FailSurveyItem helpers.
        /// </summary>
        internal static Tuple<SurveyItem, SurveyDefinition> FailSurveyItem6(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// Non-optional pair type. The text layout is the same as in every other helper in the
        /// class.
        /// </summary>
        internal static Tuple<SurveyItem, SurveyDefinition> FailSurveyItem7(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// Non-optional pair type with the unconditional throw.
        /// </summary>
        internal static Tuple<SurveyItem, SurveyDefinition> FailSurveyItem8(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// Non-optional pair type, identical in body to FailSurveyItem1.
        /// </summary>
        internal static Tuple<SurveyItem, SurveyDefinition> FailSurveyItem9(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// Non-optional pair type. The suffix distinguishes it by name only.
        /// </summary>
        internal static Tuple<SurveyItem, SurveyDefinition> FailSurveyItem10(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// Non-optional pair type with the same formatting and exception.
        /// </summary>
        internal static Tuple<SurveyItem, SurveyDefinition> FailSurveyItem11(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }

        /// <summary>
        /// Last helper in the class, with the non-optional pair type.
        /// </summary>
        internal static Tuple<SurveyItem, SurveyDefinition> FailSurveyItem12(IEnumerable<DomainMessage> msgs)
        {
            var strs = Microsoft.FSharp.Collections.SeqModule.Map(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(
                new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage, string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%O"))
                , msgs);

            // With messages X, Y and Z, the thrown text is X, newline, tab, Y, newline, tab, Z. No
            // separator follows the last message, and a single message appears with no newline or
            // tab at all.
            throw new System.Exception(string.Join(System.Environment.NewLine + "\t", strs));
        }
    }
}
