/*
 * Turns raw strings into validated address lines and holds a postal address of two required
 * String100 lines and three optional ones, with structural equality, hashing and ordering. The
 * create functions pass each string through string100R, and the mapper classes turn its
 * StringError messages into DomainMessage values, so callers receive Chessie Results. A validated
 * GenericPostalAddress record is wrapped in the single-case union T. The value and valueStr
 * functions unwrap it again. Equality, hashing and comparison on T delegate to the wrapped record,
 * whose ordering comes from the static comparison helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Chessie.ErrorHandling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Chessie.ErrorHandling.Trial;
using static Jalveren.Core.WrappedString;

namespace Jalveren.Core {
    public static class PostalAddress {
        /// <summary>
        /// Default ordering used by the typed CompareTo of the record; it supplies the F# generic
        /// comparer to the shared helper.
        /// </summary>
        internal static int CompareAddresses(GenericPostalAddress left, GenericPostalAddress right) {
            return CompareAddressesWithComparer(LanguagePrimitives.GenericComparer, left, right);
        }

        internal static int CompareAddressesWithComparer(IComparer comp, GenericPostalAddress left, GenericPostalAddress right) {
            int result = left.Address1Value.CompareTo((object)right.Address1Value, comp);
            if (result != 0) {
                return result;
            }
            result = left.Address2Value.CompareTo((object)right.Address2Value, comp);
            if (result != 0) {
                return result;
            }
            result = LanguagePrimitives.GenericComparisonWithComparer<FSharpOption<String100>>(comp, left.Address3Value, right.Address3Value);
            if (result != 0) {
                return result;
            }
            result = LanguagePrimitives.GenericComparisonWithComparer<FSharpOption<String100>>(comp, left.Address4Value, right.Address4Value);
            if (result != 0) {
                return result;
            }
            return LanguagePrimitives.GenericComparisonWithComparer<FSharpOption<String100>>(comp, left.Address5Value, right.Address5Value);
        }

        public static Result<String100, DomainMessage> createRequiredAddressLine1(string add) {
            return ChessieExtend.mapMessages<StringError, DomainMessage, String100>(new Address1ErrorMapper(), string100R.Invoke(add));
        }

        public static Result<String100, DomainMessage> createRequiredAddressLine2(string add) {
            return ChessieExtend.mapMessages<StringError, DomainMessage, String100>(new Address2ErrorMapper(), string100R.Invoke(add));
        }

        public static Result<FSharpOption<String100>, DomainMessage> createNonRequiredAddressLine(string add) {
            FSharpFunc<StringError, DomainMessage> mapper = new AddressLineErrorMapper();
            if (string.IsNullOrEmpty(add)) {
                // A null FSharpOption stands for None.
                return Result<FSharpOption<String100>, DomainMessage>.NewOk(null, FSharpList<DomainMessage>.Empty);
            }
            Result<String100, DomainMessage> result = ChessieExtend.mapMessages<StringError, DomainMessage, String100>(mapper, string100R.Invoke(add));
            // A failure keeps its already mapped messages and only changes the Result's value type
            // to the option form.
            if (result is Result<String100, DomainMessage>.Bad bad) {
                return Result<FSharpOption<String100>, DomainMessage>.NewBad(bad.Item);
            }
            // Anything that is not Bad is Ok here, because the Chessie Result has only these two
            // cases; the Ok messages are carried over unchanged.
            Result<String100, DomainMessage>.Ok ok = (Result<String100, DomainMessage>.Ok)result;
            return Result<FSharpOption<String100>, DomainMessage>.NewOk(FSharpOption<String100>.Some(ok.Item1), ok.Item2);
        }

        public static GenericPostalAddress value(T add) {
            return add.item;
        }

        public static Tuple<string, string, string, string, string> valueStr(T add) {
            GenericPostalAddress address = add.item;
            string address1 = ((IWrappedString)address.Address1Value).Value;
            string address2 = ((IWrappedString)address.Address2Value).Value;
            // A null option means the line is absent.
            string address3 = address.Address3Value != null ? ((IWrappedString)address.Address3Value.Value).Value : "";
            string address4 = address.Address4Value != null ? ((IWrappedString)address.Address4Value.Value).Value : "";
            string address5 = address.Address5Value != null ? ((IWrappedString)address.Address5Value.Value).Value : "";
            return new Tuple<string, string, string, string, string>(address1, address2, address3, address4, address5);
        }

        /// <summary>
        /// Immutable record of the five lines. The fields are internal so that the static
        /// comparison helpers can read them directly.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class GenericPostalAddress : IEquatable<GenericPostalAddress>, IStructuralEquatable, IComparable<GenericPostalAddress>, IComparable, IStructuralComparable {
            internal String100 Address1Value;
            internal String100 Address2Value;
            internal FSharpOption<String100> Address3Value;
            internal FSharpOption<String100> Address4Value;
            internal FSharpOption<String100> Address5Value;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public String100 Address1 {
                get { return Address1Value; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public String100 Address2 {
                get { return Address2Value; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public FSharpOption<String100> Address3 {
                get { return Address3Value; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public FSharpOption<String100> Address4 {
                get { return Address4Value; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public FSharpOption<String100> Address5 {
                get { return Address5Value; }
            }

            public GenericPostalAddress(String100 address1, String100 address2, FSharpOption<String100> address3, FSharpOption<String100> address4, FSharpOption<String100> address5) {
                Address1Value = address1;
                Address2Value = address2;
                Address3Value = address3;
                Address4Value = address4;
                Address5Value = address5;
            }

            /// <summary>
            /// The "%+A" format prints the record structurally, including its field names.
            /// </summary>
            public override string ToString() {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<GenericPostalAddress, string>>(
                    new PrintfFormat<FSharpFunc<GenericPostalAddress, string>, Unit, string, string, GenericPostalAddress>("%+A")).Invoke(this);
            }

            /// <summary>
            /// A null argument sorts below every address, so the result is 1.
            /// </summary>
            public int CompareTo(GenericPostalAddress obj) {
                if (obj == null) {
                    return 1;
                }
                return CompareAddresses(this, obj);
            }

            /// <summary>
            /// Casting throws InvalidCastException for objects that are not addresses. A null
            /// reference casts to null and gets 1 from the typed overload.
            /// </summary>
            public int CompareTo(object obj) {
                return CompareTo((GenericPostalAddress)obj);
            }

            /// <summary>
            /// Used when an outer structure, such as T, compares with its own comparer; that
            /// comparer is passed to every field comparison.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) {
                GenericPostalAddress other = (GenericPostalAddress)obj;
                if (other == null) {
                    return 1;
                }
                return CompareAddressesWithComparer(comp, this, other);
            }

            /// <summary>
            /// Folds the fields from Address5 back to Address1. Each step adds a fixed constant,
            /// the field's hash and a shifted mix of the running hash. The arithmetic is unchecked,
            /// so it wraps on overflow. Because the same fields and comparer are used as in the
            /// structural Equals, equal addresses always hash alike.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) {
                int hash = 0;
                hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer<FSharpOption<String100>>(comp, Address5Value) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer<FSharpOption<String100>>(comp, Address4Value) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer<FSharpOption<String100>>(comp, Address3Value) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (Address2Value.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (Address1Value.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            public override int GetHashCode() {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Returns false for null or for an object of another type instead of throwing.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp) {
                GenericPostalAddress other = obj as GenericPostalAddress;
                if (other == null) {
                    return false;
                }
                return Address1Value.Equals((object)other.Address1Value, comp)
                    && Address2Value.Equals((object)other.Address2Value, comp)
                    && LanguagePrimitives.GenericEqualityWithComparer<FSharpOption<String100>>(comp, Address3Value, other.Address3Value)
                    && LanguagePrimitives.GenericEqualityWithComparer<FSharpOption<String100>>(comp, Address4Value, other.Address4Value)
                    && LanguagePrimitives.GenericEqualityWithComparer<FSharpOption<String100>>(comp, Address5Value, other.Address5Value);
            }

            /// <summary>
            /// Compares the fields in declaration order and stops at the first mismatch.
            /// </summary>
            public bool Equals(GenericPostalAddress obj) {
                if (obj == null) {
                    return false;
                }
                return Address1Value.Equals(obj.Address1Value)
                    && Address2Value.Equals(obj.Address2Value)
                    && LanguagePrimitives.GenericEqualityER<FSharpOption<String100>>(Address3Value, obj.Address3Value)
                    && LanguagePrimitives.GenericEqualityER<FSharpOption<String100>>(Address4Value, obj.Address4Value)
                    && LanguagePrimitives.GenericEqualityER<FSharpOption<String100>>(Address5Value, obj.Address5Value);
            }

            /// <summary>
            /// Routes any object that is an address to the typed Equals; everything else is
            /// unequal.
            /// </summary>
            public override bool Equals(object obj) {
                GenericPostalAddress other = obj as GenericPostalAddress;
                if (other != null) {
                    return Equals(other);
                }
                return false;
            }
        }

        /// <summary>
        /// Single-case wrapper around GenericPostalAddress; Tag is always 0. Every comparison and
        /// equality member forwards to the wrapped record.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class T : IEquatable<T>, IStructuralEquatable, IComparable<T>, IComparable, IStructuralComparable {
            internal readonly GenericPostalAddress item;

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static T NewPostalAddress(GenericPostalAddress item) {
                return new T(item);
            }

            internal T(GenericPostalAddress item) {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public GenericPostalAddress Item {
                get { return item; }
            }

            public int Tag {
                get { return 0; }
            }

            /// <summary>
            /// Builds a new blank address each time it is read. The two required lines are created
            /// directly from "" with NewString100 rather than through string100R, and no optional
            /// lines are set.
            /// </summary>
            public static T initial {
                get {
                    return NewPostalAddress(new GenericPostalAddress(String100.NewString100(""), String100.NewString100(""), null, null, null));
                }
            }

            public override string ToString() {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<T, string>>(
                    new PrintfFormat<FSharpFunc<T, string>, Unit, string, string, T>("%+A")).Invoke(this);
            }

            public int CompareTo(T obj) {
                if (obj == null) {
                    return 1;
                }
                // Uses the generic comparer through the record's structural overload, so a T
                // orders exactly as its wrapped address does.
                return item.CompareTo((object)obj.item, LanguagePrimitives.GenericComparer);
            }

            public int CompareTo(object obj) {
                return CompareTo((T)obj);
            }

            /// <summary>
            /// Null sorts first, as in the typed overload; the caller's comparer is passed down to
            /// the record.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) {
                T other = (T)obj;
                if (other == null) {
                    return 1;
                }
                return item.CompareTo((object)other.item, comp);
            }

            /// <summary>
            /// Applies one mixing step to the record's hash, so equal wrapped addresses give equal
            /// T hashes.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) {
                int hash = 0;
                hash = -1640531527 + (item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            public override int GetHashCode() {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Structural equality that uses the caller's comparer for every field of the wrapped
            /// record.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp) {
                T other = obj as T;
                if (other == null) {
                    return false;
                }
                return item.Equals((object)other.item, comp);
            }

            public bool Equals(T obj) {
                if (obj == null) {
                    return false;
                }
                return item.Equals(obj.item);
            }

            public override bool Equals(object obj) {
                T other = obj as T;
                if (other != null) {
                    return Equals(other);
                }
                return false;
            }
        }

        /// <summary>
        /// Maps string100R errors for the first line. A length failure becomes
        /// PostalAddressInvalid, and the remaining general case becomes PostalAddress1Required.
        /// </summary>
        [Serializable]
        internal sealed class Address1ErrorMapper : FSharpFunc<StringError, DomainMessage> {
            internal Address1ErrorMapper() {
            }

            public override DomainMessage Invoke(StringError error) {
                if (error is StringError.MustNotBeLongerThan) {
                    return DomainMessage.PostalAddressInvalid;
                }
                if (error is StringError.DoesntMatchPattern) {
                    throw new Exception("Not implemented yet");
                }
                return DomainMessage.PostalAddress1Required;
            }
        }

        /// <summary>
        /// Same mapping as Address1ErrorMapper, but the general case reports
        /// PostalAddress2Required.
        /// </summary>
        [Serializable]
        internal sealed class Address2ErrorMapper : FSharpFunc<StringError, DomainMessage> {
            internal Address2ErrorMapper() {
            }

            public override DomainMessage Invoke(StringError error) {
                if (error is StringError.MustNotBeLongerThan) {
                    return DomainMessage.PostalAddressInvalid;
                }
                if (error is StringError.DoesntMatchPattern) {
                    throw new Exception("Not implemented yet");
                }
                return DomainMessage.PostalAddress2Required;
            }
        }

        [Serializable]
        internal sealed class AddressLineErrorMapper : FSharpFunc<StringError, DomainMessage> {
            internal AddressLineErrorMapper() {
            }

            /// <summary>
            /// Any error other than DoesntMatchPattern, including a length failure, becomes
            /// PostalAddressInvalid. There is no "required" message here because blank optional
            /// lines are filtered out before validation.
            /// </summary>
            public override DomainMessage Invoke(StringError error) {
                if (error is StringError.MustNotBeLongerThan || !(error is StringError.DoesntMatchPattern)) {
                    return DomainMessage.PostalAddressInvalid;
                }
                throw new Exception("Not implemented yet");
            }
        }
    }
}
