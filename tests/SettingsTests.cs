/*
 * Checks GameManager's device settings kept in PlayerPrefs: the single-instance rule, sound, the
 * Play Games sign-in flags, display quality and language. Calls with no argument apply the stored
 * value, so several tests set a value, Restart, and call again to see it reapplied.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class SettingsTests : GameTest
{
    [Fact]
    public void AwakeKeepsTheFirstGameManagerAndDestroysASecond()
    {
        GameManager first = GameManager.Instance;
        Assert.Equal("GameManager", first.gameObject.tag);

        GameObject second = new GameObject("GameManager");
        second.tag = "GameManager";
        GameManager duplicate = second.AddComponent<GameManager>();

        // Unity's == reports a destroyed component as null, so this shows that Awake destroyed the
        // second one.
        Assert.True(duplicate == null);
        Assert.Same(first, GameManager.Instance);
    }

    [Fact]
    public void SoundIsOnByDefaultAndItsSettingOutlivesARestart()
    {
        // With nothing stored, sound starts on and neither source is muted.
        gameManager.setSoundSetting();
        Assert.True(gameManager.SoundSetting());
        Assert.False(SoundManager.Instance.bgm.mute || SoundManager.Instance.se.mute);

        gameManager.setSoundSetting(false);
        Assert.True(SoundManager.Instance.bgm.mute && SoundManager.Instance.se.mute);

        Restart();
        // Off was stored, so after the restart the no-argument call mutes both sources again.
        Assert.False(gameManager.SoundSetting());
        gameManager.setSoundSetting();
        Assert.True(SoundManager.Instance.bgm.mute && SoundManager.Instance.se.mute);

        gameManager.setSoundSetting(true);
        Assert.False(SoundManager.Instance.bgm.mute || SoundManager.Instance.se.mute);
    }

    [Fact]
    public void GPGSFlagsAreKept()
    {
        gameManager.setGPGSSignInFlag(true);
        gameManager.setGPGSSignOutFlag(true);
        Restart();
        // Both flags come back from storage after the restart.
        Assert.True(gameManager.GPGSSignInFlag() && gameManager.GPGSSignOutFlag());

        gameManager.setGPGSSignInFlag(false);
        Assert.False(gameManager.GPGSSignInFlag());
    }

    [Fact]
    public void DisplayQualityScalesTheStartingResolution()
    {
        int width = Screen.width;
        int height = Screen.height;
        gameManager.setDisplayQualitySetting();
        Assert.Equal(0, gameManager.DisplayQualitySetting());
        // Level 0 is the default and keeps full size.
        Assert.Equal(width, Screen.width);

        float[] quality = { 1f, 0.8f, 0.6f, 0.4f };
        // Each level scales the resolution taken at the start, not the current one: with a width
        // of 1000, level 2 gives 600 even after level 3 gave 400. Ending on level 0 restores full
        // size.
        for (int level = 3; level >= 0; level--)
        {
            gameManager.setDisplayQualitySetting(level);
            Assert.Equal((int)(width * quality[level]), Screen.width);
            Assert.Equal((int)(height * quality[level]), Screen.height);
        }

        gameManager.setDisplayQualitySetting(2);
        Restart();
        // The stored level 2 is reapplied to the starting resolution after the restart.
        gameManager.setDisplayQualitySetting();
        Assert.Equal((int)(width * 0.6f), Screen.width);
    }

    [Theory]
    [InlineData("ja-JP", 0)]
    [InlineData("zh-TW", 2)]
    [InlineData("fr-FR", 1)]
    public void LanguageComesFromTheSystemUntilOneIsStored(string culture, int language)
    {
        CultureInfo system = CultureInfo.CurrentCulture;
        // While nothing is stored, the language follows CurrentCulture: ja-JP gives 0, zh-TW gives
        // 2 and fr-FR gives 1.
        CultureInfo.CurrentCulture = new CultureInfo(culture);
        Assert.Equal(language, gameManager.LanguageSetting());
        PlayerPrefs.DeleteKey("LanguageSetting");
        gameManager.setLanguageSetting();
        // The culture is restored before the value is read again, so it must come from what the
        // no-argument call stored.
        CultureInfo.CurrentCulture = system;
        Assert.Equal(language, gameManager.LanguageSetting());
    }

    [Fact]
    public void LanguageChecksFollowTheValueSet()
    {
        // Each value makes exactly one of the three checks true.
        gameManager.setLanguageSetting(0);
        Assert.True(gameManager.isJapanese() && !gameManager.isEnglish() && !gameManager.isChinese());
        gameManager.setLanguageSetting(1);
        Assert.True(!gameManager.isJapanese() && gameManager.isEnglish() && !gameManager.isChinese());
        gameManager.setLanguageSetting(2);
        Assert.True(!gameManager.isJapanese() && !gameManager.isEnglish() && gameManager.isChinese());
    }
}
