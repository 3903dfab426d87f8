using System.Collections.Generic;

public static class CalculateHelper
{
    /// <summary>
    /// values[index], or 0 for a missing table or an index outside it. With arrangeOverIndex an
    /// index past the end reads the last entry.
    /// </summary>
    public static int GetArrayValue(IList<int> values, int index, bool arrangeOverIndex = false)
    {
        if (values == null || values.Count == 0 || index < 0)
        {
            return 0;
        }

        if (index >= values.Count)
        {
            return arrangeOverIndex ? values[values.Count - 1] : 0;
        }

        return values[index];
    }
}
