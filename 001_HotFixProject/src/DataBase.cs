// Cfg.cs calls DataBase without importing JDLib, TestDataBase imports it: make the namespace visible to the whole assembly.
global using JDLib;

using System;
using System.Collections.Generic;
using System.Linq;
using Dapper;
using Microsoft.Data.Sqlite;
using UnityEngine;

namespace JDLib
{
    /// <summary>
    /// 本地配置库(p16.db, SQLite)的读取入口; 每张表按同名的 cfg_* 行类映射。
    /// </summary>
    public class DataBase
    {
        static SqliteConnection _conn;
        static readonly object _lock = new object();

        /// <summary>
        /// Default file: a hot-updated WritableDir/p16.db wins, else the one shipped in StreamingAssets (as FileStrategy.LoadDll).
        /// </summary>
        public static string DefaultPath
        {
            get
            {
                string path = string.Format("{0}/{1}", FileStrategy.WritableDir, Config.DatabaseName);
                return System.IO.File.Exists(path) ? path : string.Format("{0}/{1}", Application.streamingAssetsPath, Config.DatabaseName);
            }
        }

        /// <summary>
        /// Opens the database once; later calls reuse the open connection. Returns false when the file is missing or can't be opened.
        /// The password is only used when one is given (the plain SQLite library has no encryption).
        /// </summary>
        public static bool Connect(string path = null, string password = null)
        {
            lock (_lock)
            {
                if (_conn != null && _conn.State == System.Data.ConnectionState.Open)
                {
                    return true;
                }
                if (string.IsNullOrEmpty(path))
                {
                    path = DefaultPath;
                }
                if (!System.IO.File.Exists(path))
                {
                    Debug.LogError("DataBase.Connect: file not found " + path);
                    return false;
                }
                try
                {
                    var builder = new SqliteConnectionStringBuilder { DataSource = path, Mode = SqliteOpenMode.ReadOnly };
                    if (!string.IsNullOrEmpty(password))
                    {
                        builder.Password = password;
                    }
                    _conn = new SqliteConnection(builder.ToString());
                    _conn.Open();
                    return true;
                }
                catch (Exception e)
                {
                    Debug.LogError("DataBase.Connect: " + e.Message);
                    if (_conn != null) _conn.Dispose();
                    _conn = null;
                    return false;
                }
            }
        }

        public static bool IsConnected
        {
            get { return _conn != null && _conn.State == System.Data.ConnectionState.Open; }
        }

        public static void Close()
        {
            lock (_lock)
            {
                if (_conn != null)
                {
                    _conn.Dispose();
                    _conn = null;
                }
            }
        }

        static SqliteConnection Conn
        {
            get
            {
                if (!IsConnected && !Connect())
                {
                    throw new InvalidOperationException("DataBase is not connected");
                }
                return _conn;
            }
        }

        static string TableSql(string table, string condition)
        {
            // Table names come from the row class names; quote them so they can't run as SQL.
            string sql = "SELECT * FROM \"" + table.Replace("\"", "\"\"") + "\"";
            if (!string.IsNullOrEmpty(condition))
            {
                sql += " WHERE " + condition;
            }
            return sql;
        }

        /// <summary>
        /// Every row of the table named after T. condition: optional WHERE text whose values come through param.
        /// </summary>
        public static List<T> TableAsList<T>(string condition = "", object param = null)
        {
            lock (_lock)
            {
                return Conn.Query<T>(TableSql(typeof(T).Name, condition), param).AsList();
            }
        }

        /// <summary>
        /// Rows of the table named after T keyed by keySelector; a later row with the same key replaces the earlier one.
        /// </summary>
        public static Dictionary<TKey, T> TableAsDictionary<TKey, T>(Func<T, TKey> keySelector, string condition = "", object param = null)
        {
            var dict = new Dictionary<TKey, T>();
            foreach (var row in TableAsList<T>(condition, param))
            {
                dict[keySelector(row)] = row;
            }
            return dict;
        }

        /// <summary>
        /// Rows of any table as column name → text value (null cells give "").
        /// </summary>
        public static List<Dictionary<string, string>> TableAsCollection(string table, string condition = "", object param = null)
        {
            var list = new List<Dictionary<string, string>>();
            lock (_lock)
            {
                foreach (IDictionary<string, object> row in Conn.Query(TableSql(table, condition), param))
                {
                    var d = new Dictionary<string, string>();
                    foreach (var kv in row)
                    {
                        d[kv.Key] = kv.Value == null ? "" : Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    list.Add(d);
                }
            }
            return list;
        }

        /// <summary>
        /// Any SELECT; values go in param (Dapper parameters), never into the text.
        /// </summary>
        public static List<T> Query<T>(string sql, object param = null)
        {
            lock (_lock)
            {
                return Conn.Query<T>(sql, param).AsList();
            }
        }
    }
}
