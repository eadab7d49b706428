/*
 * Split turns an item string into fixed-width integer arrays, and the Parse methods map each array
 * onto P_Item, P_Item3 or Item4; ToItemStr3 writes the two-field form back. GetIsOversea and
 * SolveLine are separate helpers.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Item strings and text helpers. An item string lists items separated by ',' and each item's fields
/// by '|': "id|count,id|count" (ParseItem4: "id|count|rate").
/// </summary>
public static class GlobalUtils
{
    public class Item4
    {
        public int id;
        public int count;
        public int rate;
    }

    public static bool GetIsOversea()
    {
        return PlatformSdk.GetInstance().IsOversea();
    }

    /// <summary>
    /// Null or empty input gives an empty list and blank entries are skipped; missing or unparsable
    /// fields stay 0 and extra fields are ignored, so "101|5, 202|x|9" with two fields gives
    /// [101,5] and [202,0].
    /// </summary>
    private static List<int[]> Split(string str, int fields)
    {
        var list = new List<int[]>();
        if (string.IsNullOrEmpty(str))
        {
            return list;
        }
        foreach (string entry in str.Split(','))
        {
            string e = entry.Trim();
            if (e.Length == 0)
            {
                continue;
            }
            string[] parts = e.Split('|');
            var values = new int[fields];
            for (int i = 0; i < fields && i < parts.Length; i++)
            {
                int.TryParse(parts[i].Trim(), out values[i]);
            }
            list.Add(values);
        }
        return list;
    }

    /// <summary>
    /// An extension method, so callers can write str.ParseItem(); null or empty input gives an
    /// empty array.
    /// </summary>
    public static P_Item[] ParseItem(this string str)
    {
        List<int[]> list = Split(str, 2);
        var items = new P_Item[list.Count];
        for (int i = 0; i < items.Length; i++)
        {
            items[i] = new P_Item(list[i][0], list[i][1]);
        }
        return items;
    }

    public static P_Item3[] ParseItem3(string str)
    {
        List<int[]> list = Split(str, 2);
        var items = new P_Item3[list.Count];
        for (int i = 0; i < items.Length; i++)
        {
            items[i] = new P_Item3 { itemid = list[i][0], count = list[i][1] };
        }
        return items;
    }

    public static Item4[] ParseItem4(string str)
    {
        // Three fields per entry: "1|2|30" gives id 1, count 2 and rate 30, and a missing rate is
        // 0.
        List<int[]> list = Split(str, 3);
        var items = new Item4[list.Count];
        for (int i = 0; i < items.Length; i++)
        {
            items[i] = new Item4 { id = list[i][0], count = list[i][1], rate = list[i][2] };
        }
        return items;
    }

    /// <summary>
    /// A null or empty list gives an empty string; items (5,3) and (7,1) give "5|3,7|1", which
    /// ParseItem3 reads back.
    /// </summary>
    public static string ToItemStr3(List<P_Item3> items)
    {
        var sb = new StringBuilder();
        if (items != null)
        {
            foreach (P_Item3 item in items)
            {
                if (sb.Length > 0)
                {
                    sb.Append(',');
                }
                sb.Append(item.itemid).Append('|').Append(item.count);
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// Config texts write line breaks as the two characters "\n"; this turns them into real ones.
    /// </summary>
    public static string SolveLine(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return str;
        }
        return str.Replace("\\n", "\n");
    }
}
