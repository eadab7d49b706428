/*
 * Exercises the config database. Test connects, reads the cfg_act table both as a list and as a
 * dictionary keyed by aid, runs LoadStringInDb, and closes the connection. LoadStringInDb walks
 * every table and collects the distinct cell values that contain a CJK ideograph.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Dapper;
using JDLib;

public class TestDataBase
{

    public static void Test()
    {
        DataBase.Connect();
        List<cfg_act> items1 = DataBase.TableAsList<cfg_act>();

        foreach (var item in items1)
        {

        }

        // The key selector makes aid the dictionary key for each row.
        Dictionary<int, cfg_act> items2 = DataBase.TableAsDictionary<int, cfg_act>(v => v.aid);
        foreach (var item in items2.Values)
        {

        }

        LoadStringInDb();
        DataBase.Close();
    }
    
    /// <summary>
    /// Cleared at the start of each LoadStringInDb call, then filled with distinct matches.
    /// </summary>
    static readonly List<string> _dbStrings = new List<string>();
    /// <summary>
    /// Matches any single character from U+4E00 to U+9FA5, so one such character anywhere in a
    /// value is enough.
    /// </summary>
    static readonly Regex _chineseRegex = new Regex(@"[\u4e00-\u9fa5]");

    public class TableName
    {
        public string name { get; set; }
    }

    /// <summary>
    /// 中文
    /// </summary>
    private static void LoadStringInDb()
    {
        _dbStrings.Clear();
        if (DataBase.Connect())
        {
            // Lists the SQLite table names in alphabetical order.
            string sql = @"SELECT name FROM sqlite_master WHERE type='table' order by name";
            List<TableName> tables = DataBase.Query<TableName>(sql);
            for (int i = 0; i < tables.Count; i++)
            {
                TableName table = tables[i];
                if (table.name == "cfg_sound" || table.name == "cfg_rebel_chapter")
                {
                    continue;//sound表用key取解析的
                }
                var list = DataBase.TableAsCollection(string.Format(@"{0}", table.name));
                for (int j = 0; j < list.Count; j++)
                {
                    var info = list[j];
                    // Every column value of every row is checked; a value is added only if it is
                    // not already in the list.
                    foreach (var v in info.Values)
                    {
                        if (_chineseRegex.IsMatch(v))
                        {
                            if (!_dbStrings.Contains(v)) _dbStrings.Add(v);
                        }
                    }
                }
            }
        }
    }
}
