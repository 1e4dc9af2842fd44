/*
 * Static lookup tables that map a skin id string to what the game uses for that skin: the player
 * sprite, a UI Image resource, the sprite shown while the player is stuck to a circle, a depth
 * value, a tint colour and a shop price. Each lookup starts from a default and overrides it only
 * for the ids it lists. An unknown id, including null, therefore returns the default instead of
 * failing. Sprites are loaded by path from a Resources folder on every call. hexToColor is also
 * used by other classes to turn colours read from data into Unity colours.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public static class IDToSkin
{
    /// <summary>
    /// Returns the sprite for a skin id. The default sprite is loaded first and kept for any id not
    /// in the switch, so a new or misspelt id shows the default look. A listed id whose resource
    /// path does not exist gets null from Resources.Load.
    /// </summary>
    public static Sprite IDToSprite(string id)
    {
        Sprite sprite = Resources.Load<Sprite>("Sprites/players/default");

        switch (id)
        {
            case "penguin":
                sprite = Resources.Load<Sprite>("Sprites/players/penguin_v2");
                break;
            case "basket":
                sprite = Resources.Load<Sprite>("Sprites/players/basket");
                break;
            case "egg":
                sprite = Resources.Load<Sprite>("Sprites/players/egg");
                break;
            case "renard":
                sprite = Resources.Load<Sprite>("Sprites/players/renard_v1-4");
                break;
            case "panda":
                sprite = Resources.Load<Sprite>("Sprites/players/panda");
                break;
            case "mila":
                sprite = Resources.Load<Sprite>("Sprites/players/mila");
                break;
            case "cd":
                sprite = Resources.Load<Sprite>("Sprites/players/cd");
                break;
            case "vinyle":
                sprite = Resources.Load<Sprite>("Sprites/players/vinyle");
                break;
            case "usb":
                sprite = Resources.Load<Sprite>("Sprites/players/usb_bleue");
                break;
            case "unicorn":
                sprite = Resources.Load<Sprite>("Sprites/players/unicorn");
                break;
            case "flan":
                sprite = Resources.Load<Sprite>("Sprites/players/flan");
                break;
        }

        return sprite;
    }

    /// <summary>
    /// Uses the same id table as IDToSprite but loads Image resources, and the unicorn entry points
    /// at a preview asset instead of the in-game sprite.
    /// </summary>
    public static Image IDToImage(string id)
    {
        Image img = Resources.Load<Image>("Sprites/players/default");

        switch (id)
        {
            case "penguin":
                img = Resources.Load<Image>("Sprites/players/penguin_v2");
                break;
            case "basket":
                img = Resources.Load<Image>("Sprites/players/basket");
                break;
            case "egg":
                img = Resources.Load<Image>("Sprites/players/egg");
                break;
            case "renard":
                img = Resources.Load<Image>("Sprites/players/renard_v1-4");
                break;
            case "panda":
                img = Resources.Load<Image>("Sprites/players/panda");
                break;
            case "mila":
                img = Resources.Load<Image>("Sprites/players/mila");
                break;
            case "cd":
                img = Resources.Load<Image>("Sprites/players/cd");
                break;
            case "vinyle":
                img = Resources.Load<Image>("Sprites/players/vinyle");
                break;
            case "usb":
                img = Resources.Load<Image>("Sprites/players/usb_bleue");
                break;
            case "unicorn":
                img = Resources.Load<Image>("Sprites/players/unicorn_preview");
                break;
            case "flan":
                img = Resources.Load<Image>("Sprites/players/flan");
                break;
        }

        return img;
    }

    /// <summary>
    /// Gives the sprite shown while the player is stuck to a circle. It starts from IDToSprite, so
    /// ids without a dedicated splash asset, such as penguin, keep their normal sprite. Only egg,
    /// usb, unicorn and flan switch to a splash file.
    /// </summary>
    public static Sprite IDToSplash(string id)
    {
        Sprite sprite = IDToSprite(id);

        switch (id)
        {
            case "egg":
                sprite = Resources.Load<Sprite>("Sprites/players/splashes/egg_splash");
                break;
            case "usb":
                sprite = Resources.Load<Sprite>("Sprites/players/splashes/usb_bleue");
                break;
            case "unicorn":
                sprite = Resources.Load<Sprite>("Sprites/players/splashes/unicorn_splash");
                break;
            case "flan":
                sprite = Resources.Load<Sprite>("Sprites/players/splashes/flan_splash");
                break;
        }

        return sprite;
    }

    /// <summary>
    /// Returns 5 for every id except usb, which gets 1.
    /// </summary>
    public static int IDToZ(string id)
    {
        int i = 5;

        switch (id)
        {
            case "usb":
                i = 1;
                break;
        }

        return i;
    }

    /// <summary>
    /// Gives the tint applied to a skin's Image. White leaves the sprite's own colours, and only
    /// the starting skin id "normal" gets a parsed hex tint.
    /// </summary>
    public static Color IDToColor(string id)
    {
        Color c = Color.white;
        switch (id)
        {
            case "normal":
                c = IDToSkin.hexToColor("E5E0B6");
                break;
        }
        return c;
    }

    /// <summary>
    /// Gives the shop price in coins. Ids not listed, including "normal", cost 5; for example
    /// "unicorn" returns 100 and "cd" returns 15.
    /// </summary>
    public static int IDToPrice(string id)
    {
        int i = 5;

        switch (id)
        {
            case "egg":
                i = 50;
                break;
            case "basket":
                i = 15;
                break;
            case "penguin":
                i = 30;
                break;
            case "renard":
                i = 30;
                break;
            case "panda":
                i = 30;
                break;
            case "cd":
                i = 15;
                break;
            case "vinyle":
                i = 15;
                break;
            case "usb":
                i = 40;
                break;
            case "unicorn":
                i = 100;
                break;
            case "flan":
                i = 80;
                break;
        }

        return i;
    }

    /// <summary>
    /// Parses an RRGGBB or RRGGBBAA hex string into a Color32, which converts to Color. Each
    /// channel is read as two hex digits by position after the prefixes are stripped; for example
    /// "#FF8000" gives r=255, g=128, b=0 and a=255. Fewer than six digits makes Substring throw,
    /// and a non-hex digit makes byte.Parse throw.
    /// </summary>
    public static Color hexToColor(string hex)
    {
        hex = hex.Replace("0x", "");//in case the string is formatted 0xFFFFFF
        hex = hex.Replace("#", "");//in case the string is formatted #FFFFFF
        byte a = 255;//assume fully visible unless specified in hex
        byte r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        //Only use alpha if the string has enough characters
        if (hex.Length == 8)
        {
            // Alpha is read only when the length is exactly 8, so a 7-digit string ignores its
            // extra digit and stays opaque.
            a = byte.Parse(hex.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
        }
        return new Color32(r, g, b, a);
    }
}
