/*
 * Reads a dungeon master row: the boss id, and monster ids from a comma list.
 */
using System;
using System.Collections.Generic;
using System.Data;

public class DungeonTable
{
    public int bossId;
    public List<int> monsterList = new List<int>();

    public DungeonTable(DataRow row)
    {
        bossId = Convert.ToInt32(row["boss_id"]);

        //出現するモンスター カンマ区切り
        foreach (string monsterId in row["monster_list"].ToString().Split(','))
        {
            // An empty piece, as in "1,,2", throws FormatException.
            monsterList.Add(int.Parse(monsterId));
        }
    }
}
