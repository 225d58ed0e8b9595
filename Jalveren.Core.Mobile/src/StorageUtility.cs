/*
 * Exposes one call that drops and recreates the JalverenDb databases and discards any exception it
 * raises.
 */
using Jalveren.Core.Mobile.Repository;
using System;

namespace Jalveren.Core.Mobile
{
    public static class StorageUtility
    {
        public static void CleanTables()
        {
            try
            {
                JalverenDb.testingOnlyDropAndRecreateDatabases();                
            }
            catch(Exception e)
            {
            }
        }
    }
}
