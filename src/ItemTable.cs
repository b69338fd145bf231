/*
 * One item master row, reduced to its int id and type columns.
 */
using System;
using System.Data;

public class ItemTable
{
    public int id;
    public int type;

    public ItemTable(DataRow row)
    {
        id = Convert.ToInt32(row["id"]);
        type = Convert.ToInt32(row["type"]);
    }
}
