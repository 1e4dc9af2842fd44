/*
 * Loads the levels under a French culture and checks that they come as levels 1 to 3 in file
 * order, and that level 2 carries each field as written: whole numbers, fractions and hex colours.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xunit;

public class LevelTests
{
    [Fact]
    public void EveryLevelOfTheXmlBecomesLevelDataInFileOrder()
    {
        // The file writes fractions with a point, also where the locale uses a decimal comma.
        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
        try
        {
            Game.Start();
        }
        finally
        {
            // Restored in finally, so a failed start leaves no fr-FR culture behind for the tests
            // that follow.
            CultureInfo.CurrentCulture = culture;
        }

        List<LevelData> levels = Game.Get<LevelsDatabase>("Game")._levels;

        Assert.Equal(new[] { 1, 2, 3 }, levels.Select(level => level.levelIndex));
        LevelData second = levels[1];
        Assert.Equal("Level 2", second.gameObject.name);
        Assert.Equal(20, second.scoreToNextLevel);
        Assert.Equal(10, second.slidingCircleLuck);
        Assert.Equal(IDToSkin.hexToColor("E67E22"), second.colorCircle);
        Assert.Equal(IDToSkin.hexToColor("784212"), second.colorRotateIndicator);
        Assert.Equal(5, second.sizeDivisor);
        // 1.25 is the fraction that was read while fr-FR was the current culture.
        Assert.Equal(1.25f, second.sizeOffset);
        Assert.Equal(2, second.speedDivisor);
        Assert.Equal(2, second.speedOffset);
        Assert.Equal(4, second.minRange);
        Assert.Equal(6, second.maxRange);
    }
}
