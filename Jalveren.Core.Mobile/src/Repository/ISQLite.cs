/*
 * Hides how an SQLite.SQLiteConnection is obtained behind one method that implementations supply.
 */
namespace Jalveren.Core.Mobile.Repository
{
  using Microsoft.FSharp.Core;
    
  public interface ISQLite {
    SQLite.SQLiteConnection GetConnection();
  }
}
