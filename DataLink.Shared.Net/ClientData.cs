/*
 * Serializable holder of context and script strings for BinarySerializer round trips.
 */
namespace DataLink.Shared.Net
{
    [System.Serializable]
    public class ClientData
    {
        public string Context { get; set; }
        public string Script { get; set; }
    }
}
