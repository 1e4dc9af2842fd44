/*
 * Keeps the player's progress in a serializable PlayerData and stores it as JSON in the
 * application's persistent data folder. Load must run before anything reads SaveLoad.data, since
 * the field stays null until then. If the file is absent or its JSON cannot be parsed, Load falls
 * back to fresh data with the starting skin unlocked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

[Serializable]
public class PlayerData
{
    public int currentLevel            = 1;
    public string currentSkinID        = "normal";
    public int money;
    public int bestScore;
    public int lastLevelScore;
    public bool soundEnable            = true;
    public bool tutorialPlayed;

    public List<string> unlockedSkinsId = new List<string>();
}

public static class SaveLoad
{

    public static PlayerData data;
    private static string path = "player_data.gd";

    public static void Save()
    {
        // Each call overwrites the whole file with the current data.
        File.WriteAllText(Application.persistentDataPath + "/" + path, JsonUtility.ToJson(data));
    }

    public static void Load()
    {
        PlayerData loaded = null;

        if (File.Exists(Application.persistentDataPath + "/" + path))
        {
            try
            {
                loaded = JsonUtility.FromJson<PlayerData>(File.ReadAllText(Application.persistentDataPath + "/" + path));
            }
            catch (ArgumentException)
            {
                // Only an ArgumentException from parsing leads to fresh data; errors from reading
                // the file still propagate.
                loaded = null;
            }
        }

        if (loaded != null)
        {
            data = loaded;
        }
        else
        {
            data = new PlayerData();
            // A new save starts with its starting skin, "normal", in the unlocked list, so the
            // shop shows that skin as owned.
            data.unlockedSkinsId.Add(data.currentSkinID);
        }
    }
}
