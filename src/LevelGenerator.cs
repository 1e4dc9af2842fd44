using UnityEngine;

public class LevelGenerator : MonoBehaviour
{
    /// <summary>
    /// The LevelsDatabase entry whose levelIndex is that number, or null when none is.
    /// </summary>
    public LevelData GetLevelData(int levelIndex)
    {
        return GetComponent<LevelsDatabase>()._levels.Find(level => level.levelIndex == levelIndex);
    }
}
