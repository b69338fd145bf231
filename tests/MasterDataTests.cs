/*
 * Checks game data drawn from the master tables on a fresh slot 1: which monsters the kill quests
 * pick, what a summon adds and spends, how held items are filtered by type, and how a text key is
 * looked up in each language.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class MasterDataTests : GameTest
{
    [Fact]
    public void KillQuestsComeFromTheDungeonsReachedSoFar()
    {
        gameManager.initGameData(1);
        DateTime date = new DateTime(2026, 12, 14);
        gameManager.refreshKillQuestList(date);
        Assert.Equal(date, gameManager.nowData.killQuestRefreshDate);
        // With only the starting progress, the refreshed list holds exactly monsters 1 to 5; the
        // ids are sorted first, so the list's order doesn't matter.
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, gameManager.nowData.killQuestList.Select(quest => quest.monsterId).OrderBy(id => id));

        // Once the first dungeon's boss is killed, the second dungeon's monsters 6 to 8 join
        gameManager.setKilledMonster(5);
        bool joined = false;
        // Refreshes up to 100 times, since one refresh need not pick any of the new monsters; the
        // first list with an id above 5 ends the loop.
        for (int i = 0; i < 100 && !joined; i++)
        {
            gameManager.refreshKillQuestList(date);
            joined = gameManager.nowData.killQuestList.Exists(quest => quest.monsterId > 5);
        }
        Assert.True(joined);
    }

    [Fact]
    public void SummonAddsAMemberOfTheItemsTypeAndSpendsOnlyASummonItem()
    {
        gameManager.initGameData(1);
        CharacterModel member = gameManager.summon(new ItemModel(3, 1).getTable());
        Assert.Contains(member.id, new[] { 1, 2 });
        Assert.Same(member, gameManager.loadMember(member.id));
        // Starter item 3 had a count of 1, so one summon leaves 0.
        Assert.Equal(0, gameManager.loadItem(3).haveCount);

        Assert.Contains(gameManager.summon(new ItemModel(4, 1).getTable()).id, new[] { 3, 4 });
        // Summoning from item 4's table, an item the slot never held, does not mark item 4 as
        // collected.
        Assert.False(gameManager.existCollectItem(4));
    }

    [Fact]
    public void HeldItemsAreListedByType()
    {
        gameManager.initGameData(1);
        // Spends the one starter item 2, so neither list below may contain it.
        gameManager.addItem(2, -1);
        Assert.Equal(new[] { 1 }, gameManager.getHaveItemList(ItemModel.ITEM_TYPE.RECOVERY).Select(item => item.id));

        List<ItemModel.ITEM_TYPE> types = new List<ItemModel.ITEM_TYPE> { ItemModel.ITEM_TYPE.RECOVERY, ItemModel.ITEM_TYPE.SUMMON };
        Assert.Equal(new[] { 1, 3 }, gameManager.getHaveItemList(types).Select(item => item.id));
    }

    [Theory]
    [InlineData(0, "【報酬詳細】")]
    [InlineData(1, "[Reward Details]")]
    [InlineData(2, "【奖励详情】")]
    public void TextIsLocalizedInTheLanguageSet(int language, string text)
    {
        gameManager.setLanguageSetting(language);
        Assert.Equal(text, LocalizeManager.Instance.Get("【報酬詳細】"));
        // A second key comes back unchanged in each of the three languages.
        Assert.Equal("未登録", LocalizeManager.Instance.Get("未登録"));
    }
}
