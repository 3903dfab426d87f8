// Stand-in for websocket-sharp's WebSocketSharp.Net.HttpUtility, which the WebSocketSharp-netstandard package keeps internal; hands on to the framework's URL encoding.
namespace WebSocketSharp.Net
{
    public static class HttpUtility
    {
        public static string UrlEncode(string s)
        {
            return System.Net.WebUtility.UrlEncode(s);
        }
    }
}
