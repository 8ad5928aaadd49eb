/*
 * Serializable holder of one script result string for BinarySerializer round trips.
 */
using System;

namespace DataLink.Shared.Net
{
    [Serializable]
   public class ServerData
   {
       public string ScriptResult { get; set; }
   }
}
