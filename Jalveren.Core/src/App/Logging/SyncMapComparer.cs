/*
 * Orders two sync-map records field by field: device id, then user id, then entity type, then the
 * sync index map, and returns the first nonzero result. Both entry points return 1 when the other
 * side is null, so a present record sorts after a missing one.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Jalveren.Core;


namespace App.Logging {

internal static class SyncMapComparer {
  internal static int CompareSyncMaps(ScoutEntitySyncMap @this, ScoutEntitySyncMap obj, Unit unitVar) {
    if(obj != null) {
      return CompareFields(LanguagePrimitives.GenericComparer, @this, obj);
    }

    return 1;
  }

  /// <summary>
  /// Null is tested on obj, but the fields compared come from objTemp.
  /// </summary>
  internal static int CompareSyncMapsWithComparer(IComparer comp, ScoutEntitySyncMap @this, object obj, ScoutEntitySyncMap objTemp, Unit unitVar) {
    if(obj != null) {
      return CompareFields(comp, @this, objTemp);
    }

    return 1;
  }

  private static int CompareFields(IComparer comp, ScoutEntitySyncMap left, ScoutEntitySyncMap right) {
    int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Guid>(comp, left.deviceId, right.deviceId);
    if(result != 0) {
      return result;
    }

    result = left.userId.CompareTo(right.userId, comp);
    if(result != 0) {
      return result;
    }

    // Entity types are compared with <, so they order by their underlying value.
    if(left.entityType != right.entityType) {
      return left.entityType < right.entityType ? -1 : 1;
    }

    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpMap<Guid, int>>(comp, left.syncIndex, right.syncIndex);
  }
}
}
