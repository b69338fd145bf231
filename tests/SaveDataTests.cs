/*
 * Checks that GameManager keeps slot data across calls and restarts: starter items, money limits,
 * flags, members and the partner, items, killed monsters, dungeon progress and the three
 * completion achievements. Some changes are read back through loadGameData or after a Restart, so
 * they must reach storage without an explicit save.
 */
using System.Linq;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using Xunit;

public class SaveDataTests : GameTest
{
    [Fact]
    public void NewGameStartsWithTheStarterItemsSaved()
    {
        gameManager.initGameData(1);
        gameManager.loadGameData(1);
        // A new game holds items 1, 2 and 3, one of each.
        Assert.Equal(new[] { 1, 2, 3 }, gameManager.nowData.itemList().Select(item => item.id));
        Assert.All(gameManager.nowData.itemList(), item => Assert.Equal(1, item.haveCount));
    }

    [Fact]
    public void SlotsLoadBackAfterARestartAndStartAfresh()
    {
        // Slot 2 has never been written, so loading it gives null.
        Assert.Null(gameManager.loadGameData(2));
        gameManager.initGameData(2);
        gameManager.addMoney(500);
        Restart();
        // addMoney wrote to storage on its own, so the 500 survives the restart.
        Assert.Equal(500, gameManager.loadGameData(2).money);

        // Saving null over the slot resets it to fresh data with no money.
        gameManager.saveGameData(2, null);
        Assert.Equal(0, gameManager.loadGameData(2).money);

        gameManager.addMoney(500);
        gameManager.deleteGameData(2);
        // Deleting also drops the 500 added just before, and the slot reloads as a new game with
        // its 3 starter items.
        Assert.Equal(0, gameManager.loadGameData(2).money);
        Assert.Equal(3, gameManager.nowData.itemDict.Count);
    }

    [Fact]
    public void MoneyStaysWithinItsBounds()
    {
        gameManager.initGameData(1);
        gameManager.addMoney(300);
        gameManager.addMoney(-100);
        Assert.Equal(200, gameManager.nowData.money);
        // Worked bounds: 300 - 100 = 200, then 200 - 1000 stops at 0, and 0 + 1000000 stops at
        // 999999.
        gameManager.addMoney(-1000);
        Assert.Equal(0, gameManager.nowData.money);
        gameManager.addMoney(1000000);
        Assert.Equal(999999, gameManager.nowData.money);
    }

    [Fact]
    public void ConfirmIABIsKept()
    {
        gameManager.initGameData(1);
        gameManager.setIsConfirmIAB(true);
        Assert.True(gameManager.loadGameData(1).isConfirmIAB);
    }

    [Fact]
    public void MembersAreAddedOnceAndThePartnerIsOneOfThem()
    {
        gameManager.initGameData(1);
        CharacterModel member = gameManager.addMember(1);
        // Adding an id that is already held returns the held instance, not a new one.
        Assert.Same(member, gameManager.addMember(1));
        Assert.True(gameManager.existMember(1));
        Assert.False(gameManager.existMember(2));

        CharacterModel replacement = new CharacterModel(1);
        gameManager.setMember(replacement);
        Assert.Same(replacement, gameManager.loadMember(1));

        gameManager.setPartner(replacement);
        Assert.Same(replacement, gameManager.loadPartner());
    }

    [Fact]
    public void ItemsAreAddedAndSpentDownToZero()
    {
        gameManager.initGameData(1);
        // Swaps in a bare GameDataModel so that item 2 starts absent instead of held as a starter
        // item.
        gameManager.nowData = new GameDataModel(1);
        Assert.False(gameManager.existCollectItem(2));

        gameManager.addItem(2, 2);
        gameManager.addItem(2, 1);
        Assert.Equal(3, gameManager.loadItem(2).haveCount);
        // 3 - 5 stops at 0, and the item still counts as collected afterwards.
        gameManager.addItem(2, -5);
        Assert.Equal(0, gameManager.loadItem(2).haveCount);
        Assert.True(gameManager.existCollectItem(2));
    }

    [Fact]
    public void KilledMonstersAndDungeonProgressAreKept()
    {
        gameManager.initGameData(1);
        gameManager.setKilledMonster(3);
        Assert.True(gameManager.existKilledMonster(3));
        Assert.False(gameManager.existKilledMonster(4));

        gameManager.setDungeonData(new DungeonDataModel { dungeonId = 0 });
        // Progress with dungeonId 0 loads as null.
        Assert.Null(gameManager.loadDungeonData());

        CharacterModel partner = gameManager.addMember(2);
        gameManager.setPartner(partner);
        gameManager.setDungeonData(new DungeonDataModel { dungeonId = 1, partner = new CharacterModel(2) });
        // The stored partner resolves to the held member 2, not to the CharacterModel that was
        // passed in.
        Assert.Same(partner, gameManager.loadDungeonData().partner);
    }

    // No other test collects every member, item or monster, so these start locked.
    [Fact]
    public void AchievementsUnlockOnceAllAreCollected()
    {
        Achievement members = PlayGamesPlatform.Instance.GetAchievement("ACHIEVEMENT_ID_MEMBER_COMPLETE");
        Achievement items = PlayGamesPlatform.Instance.GetAchievement("ACHIEVEMENT_ID_ITEM_COMPLETE");
        Achievement monsters = PlayGamesPlatform.Instance.GetAchievement("ACHIEVEMENT_ID_MONSTER_COMPLETE");
        gameManager.initGameData(1);
        // id % 3 + 1 gives members 2, 3, 1, 2, 3, 1, 2, so members 1 to 3 and monsters 1 to 7 are
        // recorded, alongside starter items 1 to 3.
        for (int id = 1; id <= 7; id++)
        {
            gameManager.setKilledMonster(id);
            gameManager.addMember(id % 3 + 1);
        }
        Assert.False(members.IsUnlocked || items.IsUnlocked || monsters.IsUnlocked);

        gameManager.addMember(4);
        gameManager.addItem(4, 1);
        gameManager.setKilledMonster(8);
        // Member 4, item 4 and monster 8 complete each set, and all three achievements unlock.
        Assert.True(members.IsUnlocked && items.IsUnlocked && monsters.IsUnlocked);
    }
}
