using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Shared.DataClass;

public static class CommonTableDataBuilder
{
    /// <summary>
    /// Fills each field of CommonTableData from the row whose ElementId is the field's name: a
    /// number from RegInt[0], a number array from RegInt, a string from RegStr[0] (else Json). A
    /// field without a row keeps its default.
    /// </summary>
    public static CommonTableData BuildCommonTableData(Dictionary<string, CommonData> rows)
    {
        var table = new CommonTableData();
        foreach (FieldInfo field in typeof(CommonTableData).GetFields())
        {
            CommonData row;
            if (rows.TryGetValue(field.Name, out row) && row != null)
            {
                field.SetValue(table, ConvertRow(row, field.FieldType));
            }
        }

        return table;
    }

    static object ConvertRow(CommonData row, Type type)
    {
        double[] numbers = row.RegInt == null ? new double[0] : row.RegInt.ToArray();
        if (type == typeof(string))
        {
            return row.RegStr != null && row.RegStr.Any() ? row.RegStr.First() : row.Json;
        }

        if (type.IsArray)
        {
            Type elementType = type.GetElementType();
            Array values = Array.CreateInstance(elementType, numbers.Length);
            for (int i = 0; i < numbers.Length; i++)
            {
                values.SetValue(System.Convert.ChangeType(numbers[i], elementType), i);
            }

            return values;
        }

        return numbers.Length > 0 ? System.Convert.ChangeType(numbers[0], type) : Activator.CreateInstance(type);
    }
}
