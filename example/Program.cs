/*
 * Round-trips one ClientData built from the first two arguments and one ServerData built from the
 * third through BinarySerializer. It logs each byte count and the fields read back under the
 * Networking filter. It returns 1 with a usage error when fewer than three arguments are given,
 * and otherwise returns 0.
 */
using DataLink.Shared.Net;
using KSP.Logging;

namespace Example
{
    /// <summary>
    /// Sends a ClientData and a ServerData through BinarySerializer and back, and reports what is
    /// read back through GlobalLog.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Any arguments past the third are ignored.
            if (args.Length < 3)
            {
                GlobalLog.Error("Usage: dotnet run --project example -- <context> <script> <result>");
                return 1;
            }

            var clientBytes = BinarySerializer.SerializeObject(new ClientData { Context = args[0], Script = args[1] });
            var client = BinarySerializer.DeserializeObject<ClientData>(clientBytes);
            GlobalLog.LogF(LogFilter.Networking, "ClientData, {0} bytes: Context={1}, Script={2}", clientBytes.Length, client.Context, client.Script);

            var serverBytes = BinarySerializer.SerializeObject(new ServerData { ScriptResult = args[2] });
            var server = BinarySerializer.DeserializeObject<ServerData>(serverBytes);
            GlobalLog.LogF(LogFilter.Networking, "ServerData, {0} bytes: ScriptResult={1}", serverBytes.Length, server.ScriptResult);
            return 0;
        }
    }
}
