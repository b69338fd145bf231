/*
 * One master-data character row, reduced to its id column as an int.
 */
using System;
using System.Data;

public class CharacterTable
{
    public int id;

    public CharacterTable(DataRow row)
    {
        id = Convert.ToInt32(row["id"]);
    }
}
