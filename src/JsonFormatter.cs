/*
 * Walks the text once, character by character, tracking the nesting depth and whether it is inside
 * a string; outside strings, braces, brackets and commas decide where the newlines and tabs go,
 * and any whitespace already there is dropped.
 */
using System.Text;

/// <summary>
/// Indents JSON text for the map files TileHelper saves: one member or element a line, a tab a
/// level. Text inside strings, escapes included, is copied as it is.
/// </summary>
public class JsonFormatter
{
    public string PrettyPrint(string json)
    {
        var output = new StringBuilder();
        int depth = 0;
        bool inString = false;

        for (int i = 0; i < json.Length; i++)
        {
            char c = json[i];
            if (inString)
            {
                output.Append(c);
                // A backslash and the character after it are copied together, so an escaped quote
                // such as \" does not end the string.
                if (c == '\\' && i + 1 < json.Length)
                    output.Append(json[++i]);
                else if (c == '"')
                    inString = false;
                continue;
            }

            switch (c)
            {
                case '"':
                    inString = true;
                    output.Append(c);
                    break;
                case '{':
                case '[':
                    output.Append(c);
                    NewLine(output, ++depth);
                    break;
                case '}':
                case ']':
                    // Depth drops before the newline, so a closer lines up with the line its
                    // opener started on.
                    NewLine(output, --depth);
                    output.Append(c);
                    break;
                case ',':
                    output.Append(c);
                    NewLine(output, depth);
                    break;
                case ':':
                    output.Append(": ");
                    break;
                default:
                    // Whitespace already in the input is dropped, so indenting it again does not
                    // add to it.
                    if (!char.IsWhiteSpace(c))
                        output.Append(c);
                    break;
            }
        }

        return output.ToString();
    }

    static void NewLine(StringBuilder output, int depth)
    {
        output.Append('\n');
        output.Append('\t', depth);
    }
}
