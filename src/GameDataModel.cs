/*
 * Serializable game state under one id: money, partner id, a flag, kill quests with a refresh
 * date, members and items keyed by id, killed monster ids, and a dungeon.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class GameDataModel
{
    public int id;
    public int partnerId;
    public int money;
    public bool isConfirmIAB;

    //倒すクエスト
    public DateTime killQuestRefreshDate;
    public List<KillQuestModel> killQuestList = new List<KillQuestModel>();

    //キャラクターID毎のメンバー、アイテムID毎のアイテム、倒したモンスターID
    public Dictionary<int, CharacterModel> memberDict = new Dictionary<int, CharacterModel>();
    public Dictionary<int, ItemModel> itemDict = new Dictionary<int, ItemModel>();
    public Dictionary<int, int> killedMonsterIdDict = new Dictionary<int, int>();

    public DungeonDataModel dungeon;

    public GameDataModel(int id)
    {
        this.id = id;
    }

    //所有しているアイテム
    public List<ItemModel> itemList()
    {
        // A new list on each call, whose ItemModel objects are the same ones held in itemDict.
        return new List<ItemModel>(itemDict.Values);
    }
}
