using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Jalveren.Core.Mobile
{
    /// <summary>
    /// The recent logs a phone pushes to the server in one request.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class MobileLogWrapper : StructuralRecord<MobileLogWrapper>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpList<MobileLog> Logs { get; }

        public MobileLogWrapper(FSharpList<MobileLog> logs)
        {
            Logs = logs;
        }

        internal override object[] FieldValues => new object[] { Logs };
    }
}
