/*
 * Turns a sequence of domain messages into one thrown exception whose text has each message on its
 * own line after a tab. All four methods do the same work and declare a SurveyDefinition result
 * but never return one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Jalveren.Core.Mobile
{
    public static class Seeding
    {
        /// <summary>
        /// An empty sequence still throws, with an empty message. A null sequence fails inside
        /// Select before this method's own throw.
        /// </summary>
        internal static SurveyDefinition FailWithMessages1(IEnumerable<DomainMessage> msgs)
        {
            // Each message is rendered with the F# printf "%O" format and joined with newline plus
            // tab, so messages A and B give "A", newline, tab, "B" with no leading separator.
            string joined = string.Join(Environment.NewLine + "\t", msgs.Select(param0 => PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<DomainMessage, string>, Unit, string, string, DomainMessage>("%O")).Invoke(param0)));
            // This is a plain Exception, so callers cannot catch it by a narrower type.
            throw new Exception(joined);
        }

        /// <summary>
        /// Behaves exactly like FailWithMessages1.
        /// </summary>
        internal static SurveyDefinition FailWithMessages2(IEnumerable<DomainMessage> msgs)
        {
            string joined = string.Join(Environment.NewLine + "\t", msgs.Select(param0 => PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<DomainMessage, string>, Unit, string, string, DomainMessage>("%O")).Invoke(param0)));
            throw new Exception(joined);
        }

        internal static SurveyDefinition FailWithMessages3(IEnumerable<DomainMessage> msgs)
        {
            string joined = string.Join(Environment.NewLine + "\t", msgs.Select(param0 => PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<DomainMessage, string>, Unit, string, string, DomainMessage>("%O")).Invoke(param0)));
            throw new Exception(joined);
        }

        internal static SurveyDefinition FailWithMessages4(IEnumerable<DomainMessage> msgs)
        {
            string joined = string.Join(Environment.NewLine + "\t", msgs.Select(param0 => PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<DomainMessage, string>, Unit, string, string, DomainMessage>("%O")).Invoke(param0)));
            throw new Exception(joined);
        }
    }
}
