// Stand-in for the Nortator SDK's copy of MiniJSON (NortatorMiniJSON.Json): a second entry to the MiniJSON stand-in.
namespace NortatorMiniJSON
{
    public static class Json
    {
        public static object Deserialize(string json)
        {
            return MiniJSON.Json.Deserialize(json);
        }

        public static string Serialize(object obj)
        {
            return MiniJSON.Json.Serialize(obj);
        }
    }
}
