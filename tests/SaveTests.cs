/*
 * Checks SaveLoad against player_data.gd in a fresh temp folder: a missing or unreadable file
 * gives a fresh player, and a save writes JSON that a later load reads back.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveTests
{
    [Fact]
    public void MissingSaveGivesAFreshPlayerAndSaveWritesJsonThatLoadReadsBack()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;

        SaveLoad.Load();
        Assert.Equal(1, SaveLoad.data.currentLevel);
        Assert.Equal(new[] { "normal" }, SaveLoad.data.unlockedSkinsId);
        Assert.True(SaveLoad.data.soundEnable);

        SaveLoad.data.money = 7;
        SaveLoad.data.unlockedSkinsId.Add("egg");
        SaveLoad.Save();
        Assert.Contains("\"money\":7", File.ReadAllText(Path.Combine(Application.persistentDataPath, "player_data.gd")));

        // With data cleared first, the values below can only come from the file.
        SaveLoad.data = null;
        SaveLoad.Load();
        Assert.Equal(7, SaveLoad.data.money);
        Assert.Equal(new[] { "normal", "egg" }, SaveLoad.data.unlockedSkinsId);
    }

    [Fact]
    public void BrokenSaveGivesAFreshPlayer()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        // The JSON stops right after a key, so reading it fails.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "player_data.gd"), "{\"money\":");

        SaveLoad.Load();

        Assert.Equal(0, SaveLoad.data.money);
        Assert.Equal(new[] { "normal" }, SaveLoad.data.unlockedSkinsId);
    }
}
