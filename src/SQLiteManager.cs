/*
 * Lazily created singleton over an in-memory SQLite database, built on first use from
 * StreamingAssets/master.sql; getDataTable and getSummonCharacter each load their query's rows
 * into a new DataTable.
 */
using System.Data;
using System.IO;
using Mono.Data.Sqlite;
using UnityEngine;

public class SQLiteManager
{
    static SQLiteManager instance;
    public static SQLiteManager Instance
    {
        get
        {
            if (null == instance)
            {
                instance = new SQLiteManager();
            }
            return instance;
        }
    }

    SqliteConnection connection;

    //初回使用時、StreamingAssetsのSQLからマスタデータを作成
    SQLiteManager()
    {
        // The :memory: data lasts only as long as this connection stays open.
        connection = new SqliteConnection("Data Source=:memory:");
        connection.Open();
        string sql = File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "master.sql"));
        using (SqliteCommand command = new SqliteCommand(sql, connection))
        {
            command.ExecuteNonQuery();
        }
    }

    DataTable select(SqliteCommand command)
    {
        DataTable dataTable = new DataTable();
        // The using also disposes the passed command, so each command serves one query.
        using (command)
        using (SqliteDataReader reader = command.ExecuteReader())
        {
            dataTable.Load(reader);
        }
        return dataTable;
    }

    //テーブル全件
    public DataTable getDataTable(string tableName)
    {
        // A table name can't be a SQL parameter, so it is concatenated into the text.
        return select(new SqliteCommand("SELECT * FROM " + tableName, connection));
    }

    //アイテム種別で召喚される味方をランダムに一体
    public CharacterTable getSummonCharacter(int itemType)
    {
        SqliteCommand command = new SqliteCommand("SELECT * FROM character WHERE summon_type = @itemType ORDER BY RANDOM() LIMIT 1", connection);
        command.Parameters.AddWithValue("@itemType", itemType);
        // No character with that summon_type makes Rows[0] throw IndexOutOfRangeException.
        return new CharacterTable(select(command).Rows[0]);
    }
}
