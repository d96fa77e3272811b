/*
 * Pairs a main and a backup URI string, either of which may be null.
 */
namespace RenneTia
{
   public struct URIInformation
   {
      public string Main;
      public string Backup;

      public URIInformation(string main, string backup)
      {
         Main = main;
         Backup = backup;
      }
   }
}
