/*
 * Checks IDToSkin's tables, where each listed id gets its own sprite, image, splash, depth, colour
 * and price and other ids get a fallback, and checks its hex colour parser.
 */
using System;
using UnityEngine;
using Xunit;

public class SkinTests
{
    [Fact]
    public void SkinTablesGiveEachIdItsOwnValuesAndOthersTheDefault()
    {
        Assert.Equal("Sprites/players/penguin_v2", IDToSkin.IDToSprite("penguin").name);
        Assert.Equal("Sprites/players/default", IDToSkin.IDToSprite("normal").name);
        Assert.Equal("Sprites/players/flan", IDToSkin.IDToImage("flan").name);
        Assert.Equal("Sprites/players/default", IDToSkin.IDToImage("ghost").name);
        Assert.Equal("Sprites/players/splashes/egg_splash", IDToSkin.IDToSplash("egg").name);
        // renard's splash is a regular player sprite, not one under splashes.
        Assert.Equal("Sprites/players/renard_v1-4", IDToSkin.IDToSplash("renard").name);
        Assert.Equal(1, IDToSkin.IDToZ("usb"));
        Assert.Equal(5, IDToSkin.IDToZ("egg"));
        // 229, 224 and 182 are E5, E0 and B6, the colour parsed below.
        Assert.Equal(new Color(229 / 255f, 224 / 255f, 182 / 255f), IDToSkin.IDToColor("normal"));
        Assert.Equal(Color.white, IDToSkin.IDToColor("egg"));
        Assert.Equal(100, IDToSkin.IDToPrice("unicorn"));
        Assert.Equal(5, IDToSkin.IDToPrice("mila"));
    }

    [Fact]
    public void HexToColorTakesEitherPrefixAndAlphaOnlyFromEightDigits()
    {
        Color expected = new Color(229 / 255f, 224 / 255f, 182 / 255f);
        Assert.Equal(expected, IDToSkin.hexToColor("#E5E0B6"));
        Assert.Equal(expected, IDToSkin.hexToColor("0xE5E0B6"));
        Assert.Equal(128 / 255f, IDToSkin.hexToColor("E5E0B680").a);
        // Seven digits leave alpha at 1; only eight digits set it, as 80 gives 128/255 above.
        Assert.Equal(1f, IDToSkin.hexToColor("E5E0B68").a);

        // G is not a hex digit, and four digits are too few; each case fails with its own
        // exception.
        Assert.Throws<FormatException>(() => IDToSkin.hexToColor("E5G0B6"));
        Assert.Throws<ArgumentOutOfRangeException>(() => IDToSkin.hexToColor("E5E0"));
    }
}
