/*
 * Builds and reads the in-memory zip used for a scout's sync download. Every value is stored as
 * Newtonsoft JSON text in its own entry. Each entry is named with the invariant-culture string of
 * a SyncEntityTypeLookup value. zipSyncDownload serializes all ten values first, then
 * SyncArchiveWriter adds the entries one by one through AddTextEntry, EntryStreamWriter and
 * ContentWriter. Each unZip* function locates its entry by exact name through getUnzippedJson and
 * deserializes it, so the writer and the readers must keep using the same lookup value for each
 * kind of data.
 */
using System;
using System.IO;
using System.IO.Compression;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;
using Newtonsoft.Json;

namespace Jalveren.Core {
public static partial class SyncZip {

  /// <summary>
  /// Creates one entry and writes its whole text. The entry stream is disposed before the method
  /// returns, which matters because a ZipArchive in Create mode lets only the most recently created
  /// entry be written.
  /// </summary>
  internal static void AddTextEntry(ZipArchive archive, string filename, string content) {
    // CreateEntry uses the default compression level.
    ZipArchiveEntry file1Entry = archive.CreateEntry(filename);

    using(Stream entryStream = file1Entry.Open()) {
      new SyncZip.EntryStreamWriter(content).Invoke(entryStream);
    }
  }

  /// <summary>
  /// The UTF-8 text of the entry named lookup. A zip without that entry throws
  /// KeyNotFoundException.
  /// </summary>
  internal static string getUnzippedJson(byte[] zippedBytes, string lookup) {
    // An input that is not a valid zip makes the ZipArchive constructor throw
    // InvalidDataException.
    using(MemoryStream stream = new MemoryStream(zippedBytes))
    using(ZipArchive archive = new ZipArchive(stream, ZipArchiveMode.Read)) {
      // Find returns the first entry whose full name matches exactly, so if two entries share a
      // name, only the first one is ever read.
      ZipArchiveEntry entry = SeqModule.Find(new SyncZip.EntryNameMatcher(lookup), archive.Entries);
      // The text must be read here, while the archive is still open; entry streams cannot be used
      // after the archive is disposed.
      using(StreamReader reader = new StreamReader(entry.Open())) {
        return reader.ReadToEnd();
      }
    }
  }

  /// <summary>
  /// The zip a scout downloads: each value as Newtonsoft JSON in the entry its unZip* reader
  /// reads, options and lists as F# values (None as null).
  /// </summary>
  public static byte[] zipSyncDownload(FSharpList<LocationItem> locations, FSharpList<User> respondents, FSharpOption<User> scout, FSharpOption<Client> client, FSharpList<Route> routes, FSharpList<SurveyDefinition> surveys, FSharpList<SurveyCategory> surveyCategories, FSharpOption<User> supervisor, ScoutSyncInfo syncInfo, FSharpList<ScoutTask> tasks) {
    using(MemoryStream stream = new MemoryStream()) {
      // leaveOpen: the archive writes its central directory when disposed, before the bytes are read.
      using(ZipArchive archive = new ZipArchive(stream, ZipArchiveMode.Create, true)) {
        // All ten values are serialized before any entry is written, so a serialization error
        // throws before the archive gets content. Every argument is a string, so swapping two of
        // them would still compile and would put data under the wrong entry name.
        new SyncZip.SyncArchiveWriter(JsonConvert.SerializeObject(locations), JsonConvert.SerializeObject(respondents),
          JsonConvert.SerializeObject(scout), JsonConvert.SerializeObject(client), JsonConvert.SerializeObject(routes),
          JsonConvert.SerializeObject(surveys), JsonConvert.SerializeObject(surveyCategories), JsonConvert.SerializeObject(supervisor),
          JsonConvert.SerializeObject(syncInfo), JsonConvert.SerializeObject(tasks)).Invoke(archive);
      }
      return stream.ToArray();
    }
  }

  /// <summary>
  /// Each unZip* reader formats its lookup value exactly as SyncArchiveWriter does, so entry names
  /// match character for character.
  /// </summary>
  public static FSharpList<LocationItem> unZipLocations(byte[] zippedBytes)
        {
        return JsonConvert.DeserializeObject<FSharpList<LocationItem>>(SyncZip.getUnzippedJson(zippedBytes, string.Format((IFormatProvider)System.Globalization.CultureInfo.InvariantCulture, "{0}", (object)SyncEntityTypeLookup.LocationSync)));
    }


  public static FSharpList<User> unZipRespondents(byte[] zippedBytes)
        {
        return JsonConvert.DeserializeObject<FSharpList<User>>(SyncZip.getUnzippedJson(zippedBytes, string.Format((IFormatProvider)System.Globalization.CultureInfo.InvariantCulture, "{0}", (object)SyncEntityTypeLookup.RespondentSync)));
    }

  /// <summary>
  /// A scout written as None is stored as JSON null, which deserializes back to null, the runtime
  /// form of None.
  /// </summary>
  public static FSharpOption<User> unZipScout(byte[] zippedBytes)
        {
        return JsonConvert.DeserializeObject<FSharpOption<User>>(SyncZip.getUnzippedJson(zippedBytes, string.Format((IFormatProvider)System.Globalization.CultureInfo.InvariantCulture, "{0}", (object)SyncEntityTypeLookup.ScoutSync)));
    }

  public static FSharpOption<Client> unZipClient(byte[] zippedBytes)
        {
        return JsonConvert.DeserializeObject<FSharpOption<Client>>(SyncZip.getUnzippedJson(zippedBytes, string.Format((IFormatProvider)System.Globalization.CultureInfo.InvariantCulture, "{0}", (object)SyncEntityTypeLookup.ClientSync)));
    }

  public static FSharpList<Route> unZipRoute(byte[] zippedBytes)
        {
        return JsonConvert.DeserializeObject<FSharpList<Route>>(SyncZip.getUnzippedJson(zippedBytes, string.Format((IFormatProvider)System.Globalization.CultureInfo.InvariantCulture, "{0}", (object)SyncEntityTypeLookup.RouteSync)));
    }

  public static FSharpList<SurveyDefinition> unZipSurveys(byte[] zippedBytes)
        {
        return JsonConvert.DeserializeObject<FSharpList<SurveyDefinition>>(SyncZip.getUnzippedJson(zippedBytes, string.Format((IFormatProvider)System.Globalization.CultureInfo.InvariantCulture, "{0}", (object)SyncEntityTypeLookup.SurveySync)));
    }


  public static FSharpList<SurveyCategory> unZipSurveyCategory(byte[] zippedBytes)
        {
        return JsonConvert.DeserializeObject<FSharpList<SurveyCategory>>(SyncZip.getUnzippedJson(zippedBytes, string.Format((IFormatProvider)System.Globalization.CultureInfo.InvariantCulture, "{0}", (object)SyncEntityTypeLookup.SurveyCategorySync)));
    }

  /// <summary>
  /// As with the scout, a missing supervisor is stored as null and comes back as None.
  /// </summary>
  public static FSharpOption<User> unZipSupervisor(byte[] zippedBytes)
        {
        return JsonConvert.DeserializeObject<FSharpOption<User>>(SyncZip.getUnzippedJson(zippedBytes, string.Format((IFormatProvider)System.Globalization.CultureInfo.InvariantCulture, "{0}", (object)SyncEntityTypeLookup.SupervisorSync)));
    }

  public static FSharpList<ScoutTask> unZipTasks(byte[] zippedBytes)
        {
        return JsonConvert.DeserializeObject<FSharpList<ScoutTask>>(SyncZip.getUnzippedJson(zippedBytes, string.Format((IFormatProvider)System.Globalization.CultureInfo.InvariantCulture, "{0}", (object)SyncEntityTypeLookup.TaskSync)));
    }

  /// <summary>
  /// The only reader that returns a single record rather than a list or an option.
  /// </summary>
  public static ScoutSyncInfo unZipSyncInfo(byte[] zippedBytes)
        {
        return JsonConvert.DeserializeObject<ScoutSyncInfo>(SyncZip.getUnzippedJson(zippedBytes, string.Format((IFormatProvider)System.Globalization.CultureInfo.InvariantCulture, "{0}", (object)SyncEntityTypeLookup.ScoutSyncInfo)));
    }

  /// <summary>
  /// Writes the text without flushing; the flush happens when EntryStreamWriter disposes the
  /// StreamWriter.
  /// </summary>
  [Serializable]
  internal sealed class ContentWriter : FSharpFunc<StreamWriter, Unit> {
    public string content;
    [System.Diagnostics.DebuggerNonUserCode]
    
        internal ContentWriter(string content)
            {
            this.content = content;
            
    }

    public override Unit Invoke(StreamWriter sw) {
      sw.Write(this.content);
      // Null is how F# unit is represented at run time.
      return null;
    }
  }

  /// <summary>
  /// Wraps the entry stream in a StreamWriter whose default encoding is UTF-8 without a byte-order
  /// mark, which matches the reader. Disposing the writer flushes the text into the entry and also
  /// closes the entry stream.
  /// </summary>
  [Serializable]
  internal sealed class EntryStreamWriter : FSharpFunc<Stream, Unit> {
    public string content;
    [System.Diagnostics.DebuggerNonUserCode]
    
        internal EntryStreamWriter(string content)
            {
            this.content = content;
            
    }

    public override Unit Invoke(Stream entryStream) {
      using(StreamWriter sw = new StreamWriter(entryStream)) {
        return new SyncZip.ContentWriter(this.content).Invoke(sw);
      }
    }
  }

  /// <summary>
  /// Holds the ten already-serialized JSON strings, not the objects, so serialization cost and
  /// errors stay in zipSyncDownload.
  /// </summary>
  [Serializable]
  internal sealed class SyncArchiveWriter : FSharpFunc<ZipArchive, Unit> {
    public string locationS;
    public string respondentS;
    public string scouts;
    public string clientS;
    public string routesS;
    public string surveyS;
    public string SurveyCategoryJson;
    public string SupervisorJson;
    public string scoutSyncInfo;
    public string tasksS;
    [System.Diagnostics.DebuggerNonUserCode]
    
        internal SyncArchiveWriter(string locationS, string respondentS, string scouts, string clientS, string routesS, string surveyS, string surveyCategoryJson, string supervisorJson, string scoutSyncInfo, string tasksS)
            {
            this.locationS = locationS;
            this.respondentS = respondentS;
            this.scouts = scouts;
            this.clientS = clientS;
            this.routesS = routesS;
            this.surveyS = surveyS;
            this.SurveyCategoryJson = surveyCategoryJson;
            this.SupervisorJson = supervisorJson;
            this.scoutSyncInfo = scoutSyncInfo;
            this.tasksS = tasksS;
            
    }

    /// <summary>
    /// Writes the ten entries in a fixed order. The lookup values must format to ten distinct
    /// strings, or a reader would find only the first entry with a shared name.
    /// </summary>
    public override Unit Invoke(ZipArchive archive) {
      SyncZip.AddTextEntry(archive, string.Format((IFormatProvider)System.Globalization.CultureInfo.InvariantCulture, "{0}", (object)SyncEntityTypeLookup.LocationSync), locationS);
      SyncZip.AddTextEntry(archive, string.Format((IFormatProvider)System.Globalization.CultureInfo.InvariantCulture, "{0}", (object)SyncEntityTypeLookup.RespondentSync), respondentS);
      SyncZip.AddTextEntry(archive, string.Format((IFormatProvider)System.Globalization.CultureInfo.InvariantCulture, "{0}", (object)SyncEntityTypeLookup.ScoutSync), scouts);
      SyncZip.AddTextEntry(archive, string.Format((IFormatProvider)System.Globalization.CultureInfo.InvariantCulture, "{0}", (object)SyncEntityTypeLookup.ClientSync), clientS);
      SyncZip.AddTextEntry(archive, string.Format((IFormatProvider)System.Globalization.CultureInfo.InvariantCulture, "{0}", (object)SyncEntityTypeLookup.RouteSync), routesS);
      SyncZip.AddTextEntry(archive, string.Format((IFormatProvider)System.Globalization.CultureInfo.InvariantCulture, "{0}", (object)SyncEntityTypeLookup.SurveySync), surveyS);
      SyncZip.AddTextEntry(archive, string.Format((IFormatProvider)System.Globalization.CultureInfo.InvariantCulture, "{0}", (object)SyncEntityTypeLookup.SurveyCategorySync), SurveyCategoryJson);
      SyncZip.AddTextEntry(archive, string.Format((IFormatProvider)System.Globalization.CultureInfo.InvariantCulture, "{0}", (object)SyncEntityTypeLookup.SupervisorSync), SupervisorJson);
      // This entry is named from ScoutSyncInfo, not from a value ending in Sync like the others.
      SyncZip.AddTextEntry(archive, string.Format((IFormatProvider)System.Globalization.CultureInfo.InvariantCulture, "{0}", (object)SyncEntityTypeLookup.ScoutSyncInfo), scoutSyncInfo);
      SyncZip.AddTextEntry(archive, string.Format((IFormatProvider)System.Globalization.CultureInfo.InvariantCulture, "{0}", (object)SyncEntityTypeLookup.TaskSync), tasksS);
      return null;
    }
  }

  /// <summary>
  /// Predicate that getUnzippedJson passes to Find to pick out the entry to read.
  /// </summary>
  [Serializable]
  internal sealed class EntryNameMatcher : FSharpFunc<ZipArchiveEntry, bool> {
    public string lookup;
    [System.Diagnostics.DebuggerNonUserCode]
    
        internal EntryNameMatcher(string lookup)
            {
            this.lookup = lookup;
            
    }

    public override bool Invoke(ZipArchiveEntry x) {
      // An ordinal, case-sensitive comparison against FullName. FullName includes any folder path,
      // so an entry stored under a directory would not match a bare name.
      return string.Equals(x.FullName, this.lookup);
    }
  }
}
}
