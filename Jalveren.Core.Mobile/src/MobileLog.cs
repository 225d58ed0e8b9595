using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Jalveren.Core.Mobile
{
    /// <summary>
    /// How much a log entry matters. The cases are shared instances, also after a JSON round trip
    /// (FSharp.Core's reflection reads them through the UnionCase properties).
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class MobileLogType : StructuralUnion<MobileLogType>
    {
        internal MobileLogType(int tag) : base(tag) { }

        public static MobileLogType LogTypeInfo { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get; } = new MobileLogType(0);

        public static MobileLogType LogTypeDebug { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get; } = new MobileLogType(1);

        public static MobileLogType LogTypeError { [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get; } = new MobileLogType(2);
    }

    /// <summary>
    /// One entry of the device's log: which scout (None before the first login), what kind, where
    /// from, when (device time), the text and the app version. Stored in MobileLogDb and pushed
    /// to the server as JSON.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class MobileLog
    {
        internal Guid id;
        internal FSharpOption<UserId.T> userId;
        internal MobileLogType logType;
        internal LogDetails details;
        internal DateTime mobileTimeStamp;
        internal string info;
        internal string version;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Guid Id => id;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpOption<UserId.T> UserId => userId;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public MobileLogType LogType => logType;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public LogDetails Details => details;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public DateTime MobileTimeStamp => mobileTimeStamp;

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public string Info => info;

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public string Version => version;

        public MobileLog(Guid id, FSharpOption<UserId.T> userId, MobileLogType logType, LogDetails details, DateTime mobileTimeStamp, string info, string version)
        {
            this.id = id;
            this.userId = userId;
            this.logType = logType;
            this.details = details;
            this.mobileTimeStamp = mobileTimeStamp;
            this.info = info;
            this.version = version;
        }
    }

    /// <summary>
    /// The logs pushed to the server in one request.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class MobileLogWrapper
    {
        internal FSharpList<MobileLog> logs;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpList<MobileLog> Logs => logs;

        public MobileLogWrapper(FSharpList<MobileLog> logs)
        {
            this.logs = logs;
        }
    }
}
