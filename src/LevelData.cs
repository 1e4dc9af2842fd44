using UnityEngine;

/// <summary>
/// One level's settings, filled from the XML by LevelsDatabase.
/// </summary>
public class LevelData : MonoBehaviour
{
    public int levelIndex;
    public int scoreToNextLevel;
    public int slidingCircleLuck;
    public Color colorCircle;
    public Color colorRotateIndicator;
    public int sizeDivisor;
    public float sizeOffset;
    public int speedDivisor;
    public int speedOffset;
    public int minRange;
    public int maxRange;
}
