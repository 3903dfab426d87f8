/*
 * Maps a message key to server text. Localisation overwrites only the text, so the key keeps
 * identifying the entry.
 */
using Shared.ServerTextKey;

namespace Shared.DataClass
{
    [JsonSerializeDisable]
    public class ServerTextData
    {
        public ServerTextData()
        {
        }

        public MessageKey Key { get; set; }
        public string Text { get; set; }

        public void ApplyLocalizationData(ServerTextData data)
        {
            Text = data.Text;
        }
    }
}
