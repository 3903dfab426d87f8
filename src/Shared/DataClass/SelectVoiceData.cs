/*
 * Describes a selectable voice entry with its file name and display text. ApplyLocalizationData
 * replaces only the text, keeping index, type and file name.
 */
using System;

namespace Shared.DataClass
{
    [JsonSerializable]
    public class SelectVoiceData
    {
        public SelectVoiceData()
        {
        }

        public int Index { get; set; }
        public int Type { get; set; }
        public string FileName { get; set; }
        public string Content { get; set; }

        public void ApplyLocalizationData(SelectVoiceData data)
        {
            Content = data.Content;
        }
    }
}
