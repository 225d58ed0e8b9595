/*
 * Orders two Route values field by field and returns a negative, zero or positive int. Compare
 * always uses F#'s generic comparer for the nested ClientId, ParentLocation and Locations steps.
 * CompareWith passes the caller's IComparer into those same steps instead. Given the generic
 * comparer, both methods produce the same order, and neither reads its unit argument.
 */
using Jalveren.Core;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System;
namespace App.Logging
{
    /// <summary>
    /// Field-by-field ordering of Route: Name, Code, ClientId, ParentLocation, Locations; the first
    /// nonzero result decides, so reordering these steps changes sort order.
    /// </summary>
    static internal class RouteComparer
    {
        /// <summary>
        /// Compares two routes using a fixed comparer, LanguagePrimitives.GenericComparer.
        /// </summary>
        internal static int Compare(Jalveren.Core.Route @this, Jalveren.Core.Route obj, Unit unitVar)
        {
            int firstOrder;
            System.Collections.IComparer comp = LanguagePrimitives.GenericComparer;
            // Ordinal comparison goes by UTF-16 code units, so "Z" sorts before "a". The result
            // can be any signed value, not just -1, 0 or 1, so callers should test only its sign.
            firstOrder = String.CompareOrdinal(@this.Name, obj.Name);
            if (firstOrder < 0)
                return firstOrder;
            else
        
              if (firstOrder > 0)
                return firstOrder;
              else
              {
                comp = LanguagePrimitives.GenericComparer;
                int secondOrder = String.CompareOrdinal(@this.Code, obj.Code);
                if (secondOrder < 0)
                  return secondOrder;
                else
            
                   if (secondOrder > 0)
                    return secondOrder;
                   else
                   {
                    comp = LanguagePrimitives.GenericComparer;
                    int clientOrder;
                    ClientId.T thisClient = @this.ClientId;
                    ClientId.T otherClient = obj.ClientId;
                    // ClientId supplies its own structural CompareTo, and it receives the same
                    // comparer used for the later fields.
                    clientOrder = (thisClient.CompareTo(otherClient, comp));
                    if (clientOrder < 0)
                      return clientOrder;
                    else
                  
                       if (clientOrder > 0)
                        return clientOrder;
                       else
                       {
                        // ParentLocation is an F# option, and generic comparison puts None before
                        // any Some. Two Some values are ordered by their LocationId contents.
                        int locationOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<LocationId.T>>(LanguagePrimitives.GenericComparer, @this.ParentLocation, obj.ParentLocation);
                        if (locationOrder < 0)
                          return locationOrder;
                        else
            if (locationOrder > 0)
                    return locationOrder;
                else
                {
    comp = LanguagePrimitives.GenericComparer;
    FSharpList<LocationId.T> thisLocations = @this.Locations;
    FSharpList<LocationId.T> otherLocations = obj.Locations;
    // List comparison is lexicographic, element by element, and a list that is a prefix of the
    // other sorts first, so [a] comes before [a; b].
    return thisLocations.CompareTo(otherLocations, comp);
  }
}
}
}
}

/// <summary>
/// Name and Code stay ordinal here as well, so a custom comparer changes only the ClientId,
/// ParentLocation and Locations steps.
/// </summary>
internal static int CompareWith(System.Collections.IComparer comp, Jalveren.Core.Route @this, Jalveren.Core.Route objTemp, Unit unitVar)
{
    int firstOrder = String.CompareOrdinal(@this.Name, objTemp.Name);
    if (firstOrder < 0)
        return firstOrder;
    else
    
        if (firstOrder > 0)
        return firstOrder;
    else
    {
    int secondOrder = String.CompareOrdinal(@this.Code, objTemp.Code);
    if (secondOrder < 0)
      return secondOrder;
    else
    
        if (secondOrder > 0)
        return secondOrder;
    else
    {
    int clientOrder;
        ClientId.T thisClient = @this.ClientId;
        ClientId.T otherClient = objTemp.ClientId;
        clientOrder = (thisClient.CompareTo(otherClient, comp));
    if (clientOrder < 0)
      return clientOrder;
    else
    
        if (clientOrder > 0)
        return clientOrder;
    else
    {
    // Uses the caller's comp rather than the generic comparer, so a custom comparer also changes
    // how the option's contents are ordered.
    int locationOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<LocationId.T>>(comp, @this.ParentLocation, objTemp.ParentLocation);
    if (locationOrder < 0)
      return locationOrder;
    else
    if (locationOrder > 0)
        return locationOrder;
    else
    {
    FSharpList<LocationId.T> thisLocations = @this.Locations;
    FSharpList<LocationId.T> otherLocations = objTemp.Locations;
    return thisLocations.CompareTo(otherLocations, comp);
}
}
}
}
}
}
}
