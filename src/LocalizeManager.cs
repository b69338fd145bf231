/*
 * Lazily created singleton that maps Japanese text to the game's language by scanning the localize
 * table's ja column for an exact match.
 */
using System.Data;

public class LocalizeManager
{
    static LocalizeManager instance;
    public static LocalizeManager Instance
    {
        get
        {
            if (null == instance)
            {
                instance = new LocalizeManager();
            }
            return instance;
        }
    }

    //日本語はそのまま、英語・中国語はlocalizeテーブルから　無い場合はそのまま
    public string Get(string text)
    {
        if (GameManager.Instance.isJapanese())
        {
            return text;
        }
        string column = GameManager.Instance.isChinese() ? "zh" : "en";

        // Reads the whole table on each call; the first matching row wins, and text with no match
        // comes back as given.
        foreach (DataRow row in SQLiteManager.Instance.getDataTable("localize").Rows)
        {
            if (text == (string)row["ja"])
            {
                return (string)row[column];
            }
        }
        return text;
    }
}
