/*
 * Plays the scene through Game.Act, which takes lines such as "click Level", "touch Circle 1",
 * "tap 800" or "wait 0.4" and returns text of what is then shown. Each test checks the scene
 * objects, the saved JSON or the console log, and sets SaveLoad.data directly for money, skin or
 * tutorial state.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests
{
    [Fact]
    public void FreshStartIsLevelOneWithTheNormalSkinOwnedAndSoundOn()
    {
        Game.Start();

        Assert.Equal(new[] { "normal" }, SaveLoad.data.unlockedSkinsId);
        Assert.Equal("Sprites/players/default", Game.Get<SpriteRenderer>("Player").sprite.name);
        Assert.True(Game.Get<SoundManager>("Game").enable);
        Assert.Equal("Sprites/ui/sound", Game.Get<Image>("Sound").sprite.name);
        Assert.Equal("1", Game.Get<Text>("Level number").text);
        Assert.Equal(IDToSkin.hexToColor("1ABC9C"), Game.Get<Image>("Level circle").color);
    }

    [Fact]
    public void BadgeTogglesTheOtherLevelsAndAPickReloadsTheSceneOnIt()
    {
        Game.Start();
        GameObject game = GameObject.Find("Game");

        string shown = Game.Act("click Level");
        // The other levels are listed 150 apart below a first slot at y -452; 0.902, 0.494 and
        // 0.133 are E6, 7E and 22 over 255, so level 2 shows in E67E22.
        Assert.Contains("level 2 at (-100, -452) RGBA(0.902, 0.494, 0.133, 1.000) | level 3 at (-100, -602)", shown);
        Assert.DoesNotContain("level 2 at", Game.Act("click Level"));

        Game.Act("click Level");
        string reloaded = Game.Act("click 2");

        // A new Game object shows that picking a level rebuilt the scene.
        Assert.NotSame(game, GameObject.Find("Game"));
        Assert.Contains("\"currentLevel\":2", Game.Saved());
        Assert.Contains("badge 2 RGBA(0.902, 0.494, 0.133, 1.000)", reloaded);
        Assert.Contains("level 1 at (-100, -452)", Game.Act("click Level"));
    }

    [Fact]
    public void ShopBuysOnlyWithEnoughMoneyAndShowsAPickedSkinEverywhere()
    {
        Game.Start();
        Assert.Contains("normal owned penguin locked 30", Game.Act("click Shop"));
        // A locked skin's image is tinted black; buying it turns it white.
        Assert.Equal(Color.black, Game.Get<Image>("penguin").color);

        SaveLoad.data.money = 29;
        // 29 is one short of the price of 30; the trailing space stops 29 from matching the start
        // of a larger number.
        Assert.Contains("money 29 ", Game.Act("click penguin"));
        Assert.Contains("penguin locked 30", Game.Act("click penguin"));

        SaveLoad.data.money = 35;
        Assert.Contains("penguin owned", Game.Act("click penguin"));
        Assert.Equal(5, SaveLoad.data.money);
        Assert.Equal(Color.white, Game.Get<Image>("penguin").color);

        // Clicking a skin already owned picks it: the preview, the save and the player's sprite
        // all change.
        Assert.Contains("preview Sprites/players/penguin_v2", Game.Act("click penguin"));
        Assert.Contains("\"currentSkinID\":\"penguin\"", Game.Saved());
        Assert.Equal("Sprites/players/penguin_v2", Game.Get<SpriteRenderer>("Player").sprite.name);
    }

    [Fact]
    public void TouchingACircleSticksOnItsRimAndATapJumpsOutward()
    {
        Game.Start();
        // The skin is set straight in the save data, so egg is worn without buying it.
        SaveLoad.data.currentSkinID = "egg";
        Player player = Game.Get<Player>("Player");
        Transform circle = GameObject.Find("Circle 1").transform;

        Game.Act("touch Circle 1");
        Assert.True(player.isStick);
        Assert.Same(circle, player.transform.parent);
        Assert.Equal(RigidbodyType2D.Kinematic, player.GetComponent<Rigidbody2D>().bodyType);
        Vector3 fromCentre = player.transform.position - circle.position;
        // After landing, the player sits 1.225 from the circle's centre in the plane.
        Assert.Equal(1.225, Math.Sqrt(fromCentre.x * fromCentre.x + fromCentre.y * fromCentre.y), 3);
        Assert.Equal("Sprites/players/splashes/egg_splash", player.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Contains("Sound: Sounds/on_landing", Game.Log.ToString());
        // The trail's first width key is 1 - 0.03 / 0.27, about 0.889, while stuck, and 0.03 /
        // 0.27, about 0.111, after the jump.
        Assert.Equal(1 - 0.03 / 0.27, player.GetComponent<TrailRenderer>().widthCurve.keys[0].value, 3);

        Game.Act("tap 800");
        fromCentre = player.transform.position - circle.position;
        Vector2 velocity = player.GetComponent<Rigidbody2D>().velocity;
        Assert.False(player.isStick);
        Assert.Null(player.transform.parent);
        Assert.Equal(RigidbodyType2D.Dynamic, player.GetComponent<Rigidbody2D>().bodyType);
        // Velocity is the offset from the centre scaled by 80 / 1.275, so the jump points straight
        // away from the circle's centre.
        Assert.Equal(80 * fromCentre.x / 1.275, velocity.x, 2);
        Assert.Equal(80 * fromCentre.y / 1.275, velocity.y, 2);
        Assert.Equal("Sprites/players/egg", player.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Contains("Sound: Sounds/on_jump", Game.Log.ToString());
        Assert.Equal(0.03 / 0.27, player.GetComponent<TrailRenderer>().widthCurve.keys[0].value, 3);
    }

    [Fact]
    public void MidAirTapJumpsUpLeftOrUpRightOncePerFlightOnceTheTutorialIsPlayed()
    {
        Game.Start();
        Rigidbody2D body = Game.Get<Rigidbody2D>("Player");
        Game.Act("touch Circle 1");
        Game.Act("tap 100");
        Vector2 launch = body.velocity;
        // Before the tutorial is played, a second mid-air tap leaves the velocity as it was.
        Game.Act("tap 100");
        Assert.Equal(launch, body.velocity);

        SaveLoad.data.tutorialPlayed = true;
        Game.Act("touch Circle 1");
        Game.Act("tap 100");
        // The tap at x 539 is left of 540 and jumps up-left at 0.71 × 80 = 56.8 on each axis, with
        // the body turned 45 degrees.
        Game.Act("tap 539");
        Assert.Equal(new Vector2(-0.71f * 80f, 0.71f * 80f), body.velocity);
        Assert.Equal(45f, body.transform.eulerAngles.z);
        // Only one mid-air jump per flight, so this tap changes nothing.
        Game.Act("tap 900");
        Assert.Equal(new Vector2(-0.71f * 80f, 0.71f * 80f), body.velocity);

        Game.Act("touch Circle 2");
        Game.Act("tap 100");
        // x 540 already counts as the right side.
        Game.Act("tap 540");
        Assert.Equal(new Vector2(0.71f * 80f, 0.71f * 80f), body.velocity);
    }

    [Fact]
    public void CoinAddsMoneyAndLeavesItsParticlesForTheirDurationAndLifetime()
    {
        Game.Start();
        Game.Act("touch Circle 1");
        ParticleSystem particles = Game.Get<ParticleSystem>("Coin particles");

        Game.Act("touch Coin");
        Assert.Equal(1, SaveLoad.data.money);
        Assert.Contains("Sound: Sounds/collect_coin", Game.Log.ToString());
        Assert.Null(GameObject.Find("Coin"));
        // The particles are detached from the coin, so they outlive its removal.
        Assert.Null(particles.transform.parent);
        Assert.True(particles.isPlaying);

        // The particles are still there after 1.3 seconds and gone by 1.6, the span that their
        // duration plus lifetime must fall in.
        Game.Act("wait 1.3");
        Assert.NotNull(GameObject.Find("Coin particles"));
        Game.Act("wait 0.3");
        Assert.Null(GameObject.Find("Coin particles"));
    }

    [Fact]
    public void HalfASecondOfOneFlightFreezesTimeWithTheArrowUntilTheMidAirTap()
    {
        Game.Start();
        Game.Act("touch Circle 1");
        Game.Act("tap 100");
        Game.Act("wait 0.4");
        Game.Act("touch Circle 1");
        Game.Act("tap 100");
        // Two flights of 0.4 seconds don't add up, because the timer starts again with each
        // flight.
        Game.Act("wait 0.4");
        Assert.Equal(1f, Time.timeScale);

        Game.Act("wait 0.2");
        // 0.6 seconds into one flight passes the half second, so time stops, the arrow shows and
        // the tutorial is saved as played.
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(GameObject.Find("Tutorial arrow"));
        Assert.Contains("\"tutorialPlayed\":true", Game.Saved());

        Game.Act("tap 100");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(GameObject.Find("Tutorial arrow"));
    }

    [Fact]
    public void SoundButtonFlipsSoundSavesItAndSwapsTheIconAndNoClipPlaysWhileOff()
    {
        Game.Start();

        Game.Act("click Sound");
        Assert.Equal("Sprites/ui/no_sound", Game.Get<Image>("Sound").sprite.name);
        Assert.Contains("\"soundEnable\":false", Game.Saved());
        Game.Act("touch Circle 1");
        Game.Act("tap 100");
        Game.Act("touch Coin");
        // With sound off, landing, jumping and taking the coin write no clip line to the log.
        Assert.DoesNotContain("Sound: ", Game.Log.ToString());

        Assert.Contains("sound on", Game.Act("click Sound"));
        Assert.Equal("Sprites/ui/sound", Game.Get<Image>("Sound").sprite.name);
    }

    [Fact]
    public void UnknownActionsAndNamesAreToldAndChangeNothing()
    {
        Game.Start();

        Assert.StartsWith("Unknown action: fly", Game.Act("fly"));
        Assert.StartsWith("Unknown action: tap left", Game.Act("tap left"));
        Assert.Equal("No button named Nowhere", Game.Act("click Nowhere"));
        Assert.Equal("Nothing to touch named Nowhere", Game.Act("touch Nowhere"));
    }
}
