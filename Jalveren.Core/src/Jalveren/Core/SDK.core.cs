/*
 * Defines rule values attached to questions: a single-case union, GeneralRules, that wraps a
 * QuestionRequiredRule, and record-style classes that pair a QuestionRuleId.T with a message, one
 * of which also holds a regular expression. Every type compares, equates and hashes by its field
 * values rather than by reference. As a result, equal rules collapse in sets and dictionary keys
 * and sort in a fixed order. GeneralRules forwards every comparison, equality and hash call to its
 * wrapped rule. TextQuestion_RegexRule.ApplyRule is the only member that tests a string against a
 * rule, and text output goes through F# printf-style structured formatting.
 */
using System.Runtime.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    /// <summary>
    /// Single-case union whose only case, Required, is built with NewRequired and whose Tag is
    /// therefore always 0. Ordering and equality are exactly those of the wrapped
    /// QuestionRequiredRule. The hash is the wrapped rule's hash plus a fixed offset.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class GeneralRules : IEquatable<GeneralRules>, IStructuralEquatable, IComparable<GeneralRules>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Factory for the Required case. The constructor is internal, so code outside this
        /// assembly can only create values through this method. The item is stored exactly as
        /// passed.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static GeneralRules NewRequired(QuestionRequiredRule item)
        {
            return new GeneralRules(item);
        }

        /// <summary>
        /// The wrapped rule. It is readonly, so a GeneralRules value keeps the same content, and
        /// therefore the same hash, for its whole lifetime.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly QuestionRequiredRule item;

        [DebuggerNonUserCode]
        internal GeneralRules(QuestionRequiredRule item)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public QuestionRequiredRule Item
        {
            [DebuggerNonUserCode]
            get
            {
                return this.item;
            }
        }

        /// <summary>
        /// Case index. With one case it is the constant 0, so code that switches on Tag only ever
        /// sees a single branch.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Backs the DebuggerDisplay attribute on the class, where the nq specifier shows the
        /// string without surrounding quotes. It uses a different format string from ToString, so
        /// debugger text and ToString output can differ.
        /// </summary>
        [CompilerGenerated]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<GeneralRules, string>>(new PrintfFormat<FSharpFunc<GeneralRules, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Formats the value with F# structured %+A formatting, so the text shows the case and the
        /// nested rule's fields rather than just the type name.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<GeneralRules, string>>(new PrintfFormat<FSharpFunc<GeneralRules, string>, Unit, string, string, GeneralRules>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders two values purely by their wrapped rules, using
        /// LanguagePrimitives.GenericComparer for the nested comparison.
        /// </summary>
        public int CompareTo(GeneralRules obj)
        {
            // Null ranks below every value and two nulls compare equal, so an ascending sort puts
            // nulls first.
            if (this == null)
            {
                return !(obj == null) ? -1 : 0;
            }
            if (obj == null) return 1;
            GeneralRules generalRules1 = this;
            GeneralRules generalRules2 = obj;
            IComparer genericComparer = LanguagePrimitives.GenericComparer;
            QuestionRequiredRule objB = generalRules2.item;
            return generalRules1.item.CompareTo((object)objB, genericComparer);
        }

        /// <summary>
        /// IStructuralComparable entry point. The cast throws InvalidCastException for an object of
        /// another type. A null argument casts to null and yields 1. The supplied comparer is
        /// handed to the wrapped rule, where it is used for the identifier comparison.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            GeneralRules generalRules = (GeneralRules)obj;
            if (this == null)
            {
                return !(generalRules == null) ? -1 : 0;
            }
            if (generalRules == null) return 1;
            GeneralRules generalRules1 = this;
            GeneralRules generalRules2 = generalRules;
            QuestionRequiredRule questionRequiredRule1 = generalRules1.item;
            QuestionRequiredRule questionRequiredRule2 = generalRules2.item;
            IComparer comparer = comp;
            return questionRequiredRule1.CompareTo((object)questionRequiredRule2, comparer);
        }

        /// <summary>
        /// Non-generic IComparable path. It has the same cast behaviour and then runs the typed
        /// overload with the default generic comparer.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((GeneralRules)obj);
        }

        /// <summary>
        /// Folds the wrapped rule's hash into an accumulator that starts at 0: hash = -1640531527 +
        /// (itemHash + (0 &lt;&lt; 6) + (0 &gt;&gt; 2)), which is -1640531527 + itemHash. For
        /// example, an item hash of 10 gives -1640531517. In C#'s default unchecked context the
        /// additions wrap on overflow instead of throwing.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num1 = 0;
                GeneralRules generalRules = this;
                int num2 = 0;
                QuestionRequiredRule objB = generalRules.item;
                IEqualityComparer comparerBoxed = comp;
                // The comparer travels into the wrapped rule, but there only the identifier's hash
                // uses it; the message string hashes with its own GetHashCode.
                int num3 = objB.GetHashCode(comparerBoxed);
                int num4 = num2;
                int num5 = num3;
                int num6 = num4 << 6;
                int num7 = num4 >> 2;
                int num8 = num5 + num6 + num7;
                int num9 = -1640531527 + num8;
                num1 = num9;
                return num1;
            }
            // A null value hashes to 0.
            return 0;
        }

        /// <summary>
        /// The default hash supplies F#'s generic equality comparer to the structural overload
        /// above.
        /// </summary>
        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Structural equality: false for any object that is not a GeneralRules; otherwise true
        /// exactly when the wrapped rules are equal under comp.
        /// </summary>
        [DebuggerNonUserCode]
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                GeneralRules generalRules = obj as GeneralRules;
                if (generalRules != null)
                {
                    GeneralRules generalRules1 = this;
                    GeneralRules generalRules2 = generalRules;
                    QuestionRequiredRule questionRequiredRule1 = generalRules1.item;
                    QuestionRequiredRule questionRequiredRule2 = generalRules2.item;
                    IEqualityComparer equalityComparer = comp;
                    return questionRequiredRule1.Equals((object)questionRequiredRule2, equalityComparer);
                }
                return false;
            }
            return (object)obj == null;
        }

        /// <summary>
        /// Shortcut to the wrapped rule's identifier. With a single case, callers need not inspect
        /// Tag first.
        /// </summary>
        public QuestionRuleId.T GetId => this.item.Id;

        /// <summary>
        /// Typed equality: null equals only null, and otherwise the result comes from
        /// QuestionRequiredRule.Equals, which checks the identifier and then the message.
        /// </summary>
        public bool Equals(GeneralRules obj)
        {
            if (this == null)
            {
                return (object)obj == null;
            }
            if ((object)obj == null) return false;
            GeneralRules generalRules1 = this;
            GeneralRules generalRules2 = obj;
            return generalRules1.item.Equals(generalRules2.item);
        }

        /// <summary>
        /// Any argument that is not a GeneralRules, including null, gives false before the typed
        /// overload runs.
        /// </summary>
        [DebuggerNonUserCode]
        public override bool Equals(object obj)
        {
            GeneralRules generalRules = obj as GeneralRules;
            return (object)generalRules != null && this.Equals(generalRules);
        }
    }

    /// <summary>
    /// Pairs a rule identifier with the message shown for that rule. Field order, Id then
    /// RuleMessage, sets the comparison order. Equality needs both fields to match, with the
    /// message compared ordinally.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class QuestionRequiredRule : IEquatable<QuestionRequiredRule>, IStructuralEquatable, IComparable<QuestionRequiredRule>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Backing field for Id. Outside this assembly it is visible only through the read-only
        /// property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal QuestionRuleId.T RuleIdentifier;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string MessageText;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public QuestionRuleId.T Id => this.RuleIdentifier;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string RuleMessage => this.MessageText;

        /// <summary>
        /// Stores both arguments without any check. A null message is accepted; it hashes as 0 and
        /// sorts before any string.
        /// </summary>
        public QuestionRequiredRule(QuestionRuleId.T id, string ruleMessage)
        {
            this.RuleIdentifier = id;
            this.MessageText = ruleMessage;
        }

        /// <summary>
        /// Structured %+A text that lists the identifier and the message.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<QuestionRequiredRule, string>>(new PrintfFormat<FSharpFunc<QuestionRequiredRule, string>, Unit, string, string, QuestionRequiredRule>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Lexicographic order: the identifier first under GenericComparer, then the message by
        /// ordinal character codes. Ordinal order puts "B" before "a" (66 &lt; 97) and null before
        /// any string. For example, equal identifiers with messages "Apple" and "apple" give a
        /// negative result.
        /// </summary>
        public int CompareTo(QuestionRequiredRule obj)
        {
            if (this == null)
            {
                return !(obj == (QuestionRequiredRule)null) ? -1 : 0;
            }
            if (obj == (QuestionRequiredRule)null) return 1;
            int num = this.RuleIdentifier.CompareTo((object)obj.RuleIdentifier, (IComparer)LanguagePrimitives.GenericComparer);
            return num != 0 ? num : string.CompareOrdinal(this.MessageText, obj.MessageText);
        }

        /// <summary>
        /// Same order as the typed overload, except that the identifier is compared with the
        /// supplied comparer. Messages always compare ordinally, whatever comp is.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            QuestionRequiredRule questionRequiredRule = (QuestionRequiredRule)obj;
            if (this == null)
            {
                return !(questionRequiredRule == (QuestionRequiredRule)null) ? -1 : 0;
            }
            if (questionRequiredRule == (QuestionRequiredRule)null) return 1;
            int num = this.RuleIdentifier.CompareTo((object)questionRequiredRule.RuleIdentifier, comp);
            if (num != 0) return num;
            return string.CompareOrdinal(this.MessageText, questionRequiredRule.MessageText);
        }

        /// <summary>
        /// The cast throws for other types; null becomes a null rule and ranks below this one.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((QuestionRequiredRule)obj);
        }

        /// <summary>
        /// Combines the fields in reverse declaration order, message first and then identifier,
        /// starting from acc = 0. Each step computes acc = -1640531527 + (fieldHash + (acc &lt;&lt;
        /// 6) + (acc &gt;&gt; 2)). With a null message the first step yields -1640531527, and that
        /// value is then shifted and added to the identifier's hash. The &gt;&gt; is an arithmetic
        /// shift, so a negative accumulator keeps its sign in that term.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num1 = 0;
                int num2 = -1640531527;
                string str = this.MessageText;
                // A null message hashes as 0, consistent with string.Equals treating two nulls as
                // equal.
                int hashCode1 = str != null ? str.GetHashCode() : 0;
                int num3 = num1;
                int num4 = hashCode1;
                int num5 = num3 << 6;
                int num6 = num3 >> 2;
                int num7 = num4 + num5 + num6;
                int num8 = num2 + num7;
                QuestionRuleId.T objB = this.RuleIdentifier;
                // Only the identifier's hash receives the caller's comparer.
                IEqualityComparer comparerBoxed = comp;
                int hashCode2 = objB.GetHashCode(comparerBoxed);
                int num9 = num8;
                int num10 = hashCode2;
                int num11 = num9 << 6;
                int num12 = num9 >> 2;
                int num13 = num10 + num11 + num12;
                int num14 = -1640531527 + num13;
                return num14;
            }
            return 0;
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// False for objects of other types. Otherwise the identifier must be equal under comp and
        /// the message must be equal by ordinal string.Equals.
        /// </summary>
        [DebuggerNonUserCode]
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                QuestionRequiredRule questionRequiredRule = obj as QuestionRequiredRule;
                return (QuestionRequiredRule)questionRequiredRule != (QuestionRequiredRule)null && this.RuleIdentifier.Equals((object)questionRequiredRule.RuleIdentifier, comp) && string.Equals(this.MessageText, questionRequiredRule.MessageText);
            }
            return (object)obj == null;
        }

        /// <summary>
        /// string.Equals is ordinal and case-sensitive, so messages "Required" and "required" make
        /// two rules unequal.
        /// </summary>
        public bool Equals(QuestionRequiredRule obj)
        {
            if (this == null)
            {
                return (QuestionRequiredRule)obj == (QuestionRequiredRule)null;
            }
            if (obj == (QuestionRequiredRule)null) return false;
            return this.RuleIdentifier.Equals(obj.RuleIdentifier) && string.Equals(this.MessageText, obj.MessageText);
        }

        /// <summary>
        /// Other types and null give false; everything else goes to the typed overload.
        /// </summary>
        [DebuggerNonUserCode]
        public override bool Equals(object obj)
        {
            QuestionRequiredRule questionRequiredRule = obj as QuestionRequiredRule;
            return (QuestionRequiredRule)questionRequiredRule != (QuestionRequiredRule)null && this.Equals(questionRequiredRule);
        }
    }

    /// <summary>
    /// Same shape and behaviour as QuestionRequiredRule: an identifier plus a message, exposed here
    /// as Message. A value of this type never equals a QuestionRequiredRule, because each Equals
    /// tests for its own type first.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class QuestionImageAttachmentEnabled : IEquatable<QuestionImageAttachmentEnabled>, IStructuralEquatable, IComparable<QuestionImageAttachmentEnabled>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal QuestionRuleId.T RuleIdentifier;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string MessageText;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public QuestionRuleId.T Id => this.RuleIdentifier;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Message => this.MessageText;

        /// <summary>
        /// Stores the identifier and the message without validation.
        /// </summary>
        public QuestionImageAttachmentEnabled(QuestionRuleId.T id, string message)
        {
            this.RuleIdentifier = id;
            this.MessageText = message;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<QuestionImageAttachmentEnabled, string>>(new PrintfFormat<FSharpFunc<QuestionImageAttachmentEnabled, string>, Unit, string, string, QuestionImageAttachmentEnabled>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Identifier first under GenericComparer, then the message ordinally. A null argument
        /// ranks below this value.
        /// </summary>
        public int CompareTo(QuestionImageAttachmentEnabled obj)
        {
            if (this == null)
            {
                return !(obj == (QuestionImageAttachmentEnabled)null) ? -1 : 0;
            }
            if (obj == (QuestionImageAttachmentEnabled)null) return 1;
            int num = this.RuleIdentifier.CompareTo((object)obj.RuleIdentifier, (IComparer)LanguagePrimitives.GenericComparer);
            return num != 0 ? num : string.CompareOrdinal(this.MessageText, obj.MessageText);
        }

        /// <summary>
        /// Casts first, so a foreign type throws InvalidCastException. The identifier uses comp,
        /// and the message is always ordinal.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            QuestionImageAttachmentEnabled attachmentEnabled = (QuestionImageAttachmentEnabled)obj;
            if (this == null)
            {
                return !(attachmentEnabled == (QuestionImageAttachmentEnabled)null) ? -1 : 0;
            }
            if (attachmentEnabled == (QuestionImageAttachmentEnabled)null) return 1;
            int num = this.RuleIdentifier.CompareTo((object)attachmentEnabled.RuleIdentifier, comp);
            if (num != 0) return num;
            return string.CompareOrdinal(this.MessageText, attachmentEnabled.MessageText);
        }

        public int CompareTo(object obj)
        {
            return this.CompareTo((QuestionImageAttachmentEnabled)obj);
        }

        /// <summary>
        /// Uses the same two-step fold as QuestionRequiredRule. An image-attachment rule and a
        /// required rule with equal fields therefore hash alike, even though Equals keeps them
        /// apart.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num1 = 0;
                int num2 = -1640531527;
                string str = this.MessageText;
                int hashCode1 = str != null ? str.GetHashCode() : 0;
                int num3 = num1;
                int num4 = hashCode1;
                int num5 = num3 << 6;
                int num6 = num3 >> 2;
                int num7 = num4 + num5 + num6;
                int num8 = num2 + num7;
                QuestionRuleId.T objB = this.RuleIdentifier;
                IEqualityComparer comparerBoxed = comp;
                int hashCode2 = objB.GetHashCode(comparerBoxed);
                int num9 = num8;
                int num10 = hashCode2;
                int num11 = num9 << 6;
                int num12 = num9 >> 2;
                int num13 = num10 + num11 + num12;
                int num14 = -1640531527 + num13;
                return num14;
            }
            return 0;
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Requires the same type, an identifier equal under comp, and an ordinally equal message.
        /// </summary>
        [DebuggerNonUserCode]
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                QuestionImageAttachmentEnabled attachmentEnabled = obj as QuestionImageAttachmentEnabled;
                return (QuestionImageAttachmentEnabled)attachmentEnabled != (QuestionImageAttachmentEnabled)null && this.RuleIdentifier.Equals((object)attachmentEnabled.RuleIdentifier, comp) && string.Equals(this.MessageText, attachmentEnabled.MessageText);
            }
            return (object)obj == null;
        }

        /// <summary>
        /// Null equals only null. Otherwise both the identifier and the message must match.
        /// </summary>
        public bool Equals(QuestionImageAttachmentEnabled obj)
        {
            if (this == null)
            {
                return (QuestionImageAttachmentEnabled)obj == (QuestionImageAttachmentEnabled)null;
            }
            if (obj == (QuestionImageAttachmentEnabled)null) return false;
            return this.RuleIdentifier.Equals(obj.RuleIdentifier) && string.Equals(this.MessageText, obj.MessageText);
        }

        [DebuggerNonUserCode]
        public override bool Equals(object obj)
        {
            QuestionImageAttachmentEnabled attachmentEnabled = obj as QuestionImageAttachmentEnabled;
            return (QuestionImageAttachmentEnabled)attachmentEnabled != (QuestionImageAttachmentEnabled)null && this.Equals(attachmentEnabled);
        }
    }

    /// <summary>
    /// Identifier plus message for a comment setting. Ordering, equality and hashing follow exactly
    /// the same rules as QuestionImageAttachmentEnabled, but the two types never equal each other.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class QuestionCommentEnabled : IEquatable<QuestionCommentEnabled>, IStructuralEquatable, IComparable<QuestionCommentEnabled>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal QuestionRuleId.T RuleIdentifier;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string MessageText;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public QuestionRuleId.T Id => this.RuleIdentifier;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Message => this.MessageText;

        /// <summary>
        /// Stores the arguments unchecked; a null message is allowed.
        /// </summary>
        public QuestionCommentEnabled(QuestionRuleId.T id, string message)
        {
            this.RuleIdentifier = id;
            this.MessageText = message;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<QuestionCommentEnabled, string>>(new PrintfFormat<FSharpFunc<QuestionCommentEnabled, string>, Unit, string, string, QuestionCommentEnabled>("%+A")).Invoke(this);
        }

        /// <summary>
        /// The identifier decides first; the ordinal message comparison only breaks ties.
        /// </summary>
        public int CompareTo(QuestionCommentEnabled obj)
        {
            if (this == null)
            {
                return !(obj == (QuestionCommentEnabled)null) ? -1 : 0;
            }
            if (obj == (QuestionCommentEnabled)null) return 1;
            int num = this.RuleIdentifier.CompareTo((object)obj.RuleIdentifier, (IComparer)LanguagePrimitives.GenericComparer);
            return num != 0 ? num : string.CompareOrdinal(this.MessageText, obj.MessageText);
        }

        /// <summary>
        /// Structural ordering: a cast that throws on foreign types, the identifier under comp,
        /// then the message ordinally.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            QuestionCommentEnabled questionCommentEnabled = (QuestionCommentEnabled)obj;
            if (this == null)
            {
                return !(questionCommentEnabled == (QuestionCommentEnabled)null) ? -1 : 0;
            }
            if (questionCommentEnabled == (QuestionCommentEnabled)null) return 1;
            int num = this.RuleIdentifier.CompareTo((object)questionCommentEnabled.RuleIdentifier, comp);
            if (num != 0) return num;
            return string.CompareOrdinal(this.MessageText, questionCommentEnabled.MessageText);
        }

        public int CompareTo(object obj)
        {
            return this.CompareTo((QuestionCommentEnabled)obj);
        }

        /// <summary>
        /// Message hash first, then the identifier hash, each folded with the shift-and-add step; a
        /// null receiver gives 0.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num1 = 0;
                int num2 = -1640531527;
                string str = this.MessageText;
                int hashCode1 = str != null ? str.GetHashCode() : 0;
                int num3 = num1;
                int num4 = hashCode1;
                int num5 = num3 << 6;
                int num6 = num3 >> 2;
                int num7 = num4 + num5 + num6;
                int num8 = num2 + num7;
                QuestionRuleId.T objB = this.RuleIdentifier;
                IEqualityComparer comparerBoxed = comp;
                int hashCode2 = objB.GetHashCode(comparerBoxed);
                int num9 = num8;
                int num10 = hashCode2;
                int num11 = num9 << 6;
                int num12 = num9 >> 2;
                int num13 = num10 + num11 + num12;
                int num14 = -1640531527 + num13;
                return num14;
            }
            return 0;
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// A non-matching type yields false before any field is compared.
        /// </summary>
        [DebuggerNonUserCode]
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                QuestionCommentEnabled questionCommentEnabled = obj as QuestionCommentEnabled;
                return (QuestionCommentEnabled)questionCommentEnabled != (QuestionCommentEnabled)null && this.RuleIdentifier.Equals((object)questionCommentEnabled.RuleIdentifier, comp) && string.Equals(this.MessageText, questionCommentEnabled.MessageText);
            }
            return (object)obj == null;
        }

        /// <summary>
        /// Typed equality over both fields, case-sensitive on the message.
        /// </summary>
        public bool Equals(QuestionCommentEnabled obj)
        {
            if (this == null)
            {
                return (QuestionCommentEnabled)obj == (QuestionCommentEnabled)null;
            }
            if (obj == (QuestionCommentEnabled)null) return false;
            return this.RuleIdentifier.Equals(obj.RuleIdentifier) && string.Equals(this.MessageText, obj.MessageText);
        }

        [DebuggerNonUserCode]
        public override bool Equals(object obj)
        {
            QuestionCommentEnabled questionCommentEnabled = obj as QuestionCommentEnabled;
            return (QuestionCommentEnabled)questionCommentEnabled != (QuestionCommentEnabled)null && this.Equals(questionCommentEnabled);
        }
    }

    /// <summary>
    /// Rule carrying a regular expression for text answers, together with its message. Comparison
    /// and equality cover the identifier, the pattern and the message, in that order. ApplyRule
    /// tests a string against the pattern.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class TextQuestion_RegexRule : IEquatable<TextQuestion_RegexRule>, IStructuralEquatable, IComparable<TextQuestion_RegexRule>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal QuestionRuleId.T RuleIdentifier;
        /// <summary>
        /// Passed unchanged to Regex.IsMatch on every ApplyRule call and never precompiled. An
        /// invalid pattern therefore raises an ArgumentException only when non-blank text is
        /// tested.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string Pattern;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string MessageText;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public QuestionRuleId.T Id => this.RuleIdentifier;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Regex => this.Pattern;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string RuleMessage => this.MessageText;

        /// <summary>
        /// Stores all three values as given; the pattern is not parsed here.
        /// </summary>
        public TextQuestion_RegexRule(QuestionRuleId.T id, string regex, string ruleMessage)
        {
            this.RuleIdentifier = id;
            this.Pattern = regex;
            this.MessageText = ruleMessage;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TextQuestion_RegexRule, string>>(new PrintfFormat<FSharpFunc<TextQuestion_RegexRule, string>, Unit, string, string, TextQuestion_RegexRule>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Three-level order: identifier, then pattern, then message, with both strings compared
        /// ordinally. For example, equal identifiers with patterns "^a" and "^b" give a negative
        /// result at the pattern step, and the messages are never examined.
        /// </summary>
        public int CompareTo(TextQuestion_RegexRule obj)
        {
            if (this == null)
            {
                return !(obj == (TextQuestion_RegexRule)null) ? -1 : 0;
            }
            if (obj == (TextQuestion_RegexRule)null) return 1;
            int num1 = this.RuleIdentifier.CompareTo((object)obj.RuleIdentifier, (IComparer)LanguagePrimitives.GenericComparer);
            if (num1 != 0) return num1;
            int num2 = string.CompareOrdinal(this.Pattern, obj.Pattern);
            return num2 != 0 ? num2 : string.CompareOrdinal(this.MessageText, obj.MessageText);
        }

        /// <summary>
        /// Same three levels as the typed overload, except that the identifier uses the supplied
        /// comparer. The cast throws for foreign types.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            TextQuestion_RegexRule textQuestionRegexRule = (TextQuestion_RegexRule)obj;
            if (this == null)
            {
                return !(textQuestionRegexRule == (TextQuestion_RegexRule)null) ? -1 : 0;
            }
            if (textQuestionRegexRule == (TextQuestion_RegexRule)null) return 1;
            int num1 = this.RuleIdentifier.CompareTo((object)textQuestionRegexRule.RuleIdentifier, comp);
            if (num1 != 0) return num1;
            int num2 = string.CompareOrdinal(this.Pattern, textQuestionRegexRule.Pattern);
            if (num2 != 0) return num2;
            return string.CompareOrdinal(this.MessageText, textQuestionRegexRule.MessageText);
        }

        public int CompareTo(object obj)
        {
            return this.CompareTo((TextQuestion_RegexRule)obj);
        }

        /// <summary>
        /// Folds the message, then the pattern, then the identifier, each with acc = -1640531527 +
        /// (h + (acc &lt;&lt; 6) + (acc &gt;&gt; 2)). Because each step shifts the previous result,
        /// swapping the pattern and message text between two rules generally changes the hash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num1 = 0;
                int num2 = -1640531527;
                string str1 = this.MessageText;
                int hashCode1 = str1 != null ? str1.GetHashCode() : 0;
                int num3 = num1;
                int num4 = hashCode1;
                int num5 = num3 << 6;
                int num6 = num3 >> 2;
                int num7 = num4 + num5 + num6;
                int num8 = num2 + num7;
                int num9 = -1640531527;
                string str2 = this.Pattern;
                int hashCode2 = str2 != null ? str2.GetHashCode() : 0;
                int num10 = num8;
                int num11 = hashCode2;
                int num12 = num10 << 6;
                int num13 = num10 >> 2;
                int num14 = num11 + num12 + num13;
                int num15 = num9 + num14;
                QuestionRuleId.T objB = this.RuleIdentifier;
                IEqualityComparer comparerBoxed = comp;
                int hashCode3 = objB.GetHashCode(comparerBoxed);
                int num16 = num15;
                int num17 = hashCode3;
                int num18 = num16 << 6;
                int num19 = num16 >> 2;
                int num20 = num17 + num18 + num19;
                int num21 = -1640531527 + num20;
                return num21;
            }
            return 0;
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// All three fields must match: the identifier under comp, and the pattern and message by
        /// ordinal string.Equals.
        /// </summary>
        [DebuggerNonUserCode]
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                TextQuestion_RegexRule textQuestionRegexRule = obj as TextQuestion_RegexRule;
                return (TextQuestion_RegexRule)textQuestionRegexRule != (TextQuestion_RegexRule)null && this.RuleIdentifier.Equals((object)textQuestionRegexRule.RuleIdentifier, comp) && string.Equals(this.Pattern, textQuestionRegexRule.Pattern) && string.Equals(this.MessageText, textQuestionRegexRule.MessageText);
            }
            return (object)obj == null;
        }

        /// <summary>
        /// Returns true when the text passes. Null, empty or whitespace-only text passes without
        /// the pattern being consulted, so this rule never rejects a blank answer. Otherwise the
        /// pattern may match anywhere in the text unless it is anchored: with pattern "\d+" the
        /// text "ab1" passes, while with "^\d+$" it fails.
        /// </summary>
        public bool ApplyRule(string textToValidate)
        {
            if (string.IsNullOrWhiteSpace(textToValidate)) return true;
            // The static Regex.IsMatch call uses default options, so matching is case-sensitive.
            return System.Text.RegularExpressions.Regex.IsMatch(textToValidate, this.Pattern);
        }

        /// <summary>
        /// Null equals only null. Otherwise the identifier, the pattern and the message must all be
        /// equal, with the strings compared ordinally.
        /// </summary>
        public bool Equals(TextQuestion_RegexRule obj)
        {
            if (this == null)
            {
                return (TextQuestion_RegexRule)obj == (TextQuestion_RegexRule)null;
            }
            if (obj == (TextQuestion_RegexRule)null) return false;
            return this.RuleIdentifier.Equals(obj.RuleIdentifier) && string.Equals(this.Pattern, obj.Pattern) && string.Equals(this.MessageText, obj.MessageText);
        }

        /// <summary>
        /// Any argument that is not a TextQuestion_RegexRule, including null, gives false.
        /// </summary>
        [DebuggerNonUserCode]
        public override bool Equals(object obj)
        {
            TextQuestion_RegexRule textQuestionRegexRule = obj as TextQuestion_RegexRule;
            return (TextQuestion_RegexRule)textQuestionRegexRule != (TextQuestion_RegexRule)null && this.Equals(textQuestionRegexRule);
        }
    }
}
