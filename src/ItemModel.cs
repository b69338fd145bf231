/*
 * An item id and a held count, with a lookup of its master row.
 */
using System;

[Serializable]
public class ItemModel
{
    //アイテム種別 マスタのitem.typeの値
    public enum ITEM_TYPE
    {
        RECOVERY = 1,
        SUMMON = 2,
        RANDOM_SUMMON = 3,
    }

    public int id;
    public int haveCount;

    public ItemModel(int itemId, int count)
    {
        id = itemId;
        haveCount = count;
    }

    //マスタのアイテム
    public ItemTable getTable()
    {
        // Reads the whole item table on each call; an id with no matching row throws
        // IndexOutOfRangeException.
        return new ItemTable(SQLiteManager.Instance.getDataTable("item").Select("id = " + id)[0]);
    }
}
