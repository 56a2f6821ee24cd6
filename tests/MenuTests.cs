/*
 * Covers the menu, colour selection, gun shop and score screens. It checks what each button does
 * to the active scene, to PlayerPrefs and to static selections. Tests seed PlayerPrefs through
 * Start and Prefs, click buttons by object name with Do, and read results back from named Text,
 * TextMeshProUGUI and Button components. Prices and unlock flags are asserted both on screen and
 * in PlayerPrefs, so a price change shows up in several tests.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void NewGameAsksThenResetsTheSaveAndOpensTheLobby()
    {
        Start("menu", prefs: Prefs(("coins", 50), ("redUnlocked", 1), ("purplesKilled", 3), ("highscore", 9)));
        Canvas confirm = Get<Canvas>("confirmCanvas");
        // New Game only opens the confirm canvas, and No closes it. Yes zeroes coins, unlocks,
        // kills and highscore, then opens the lobby.
        Do("click New Game");
        Assert.True(confirm.enabled);
        Do("click No");
        Assert.False(confirm.enabled);
        Do("click New Game", "click Yes");
        Assert.Equal("lobby", Scene);
        foreach (string key in new[] { "coins", "redUnlocked", "purplesKilled", "highscore" }) Assert.Equal(0, PlayerPrefs.GetInt(key));

        Start("menu");
        // Play must restore timeScale to 1 even when it was left at 0.
        Time.timeScale = 0f;
        Do("click Play");
        Assert.Equal("colors", Scene);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ColoursWrapAroundAndShowPriceOrUnlocked()
    {
        Start("colors", prefs: Prefs(("coins", 250), ("blueUnlocked", 1)));
        Text price = Get<Text>("coinsToUnlock");
        Button start = Get<Button>("Start");
        SpriteRenderer preview = Get<SpriteRenderer>("preview");
        (string sprite, string text, bool on)[] forward =
        {
            ("red", "Coins to unlock: 200", true), ("yellow", "Coins to unlock: 200", true), ("blue", "unlocked", true),
            ("orange", "Coins to unlock: 400", false), ("pink", "Coins to unlock: 400", false), ("brown", "Coins to unlock: 500", false),
            ("white", "Coins to unlock: 600", false), ("green", "unlocked", true),
        };
        foreach ((string sprite, string text, bool on) in forward)
        {
            Do("click Next");
            Assert.Equal((sprite, text, on), (preview.sprite.name, price.text, start.interactable));
        }
        // Back from green goes to white, and four more reach blue, so the list wraps in both
        // directions.
        Do("click Back");
        Assert.Equal(("white", "Coins to unlock: 600", false), (preview.sprite.name, price.text, start.interactable));
        Do("click Back", "click Back", "click Back", "click Back");
        Assert.Equal(("blue", "unlocked", true), (preview.sprite.name, price.text, start.interactable));
    }

    [Fact]
    public void StartBuysAnAffordableColourAndThatColourPlays()
    {
        Start("menu", prefs: Prefs(("coins", 300)));
        // 300 coins buy red at 200, leaving 100, and the red sprite is then used for the player.
        Do("click Play", "click Next", "click Start");
        Assert.Equal(100, PlayerPrefs.GetInt("coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("redUnlocked"));
        Assert.Equal(1, characterSelectController.currentChar);
        Assert.Equal("lobby", Scene);
        Assert.Equal("red", Player.GetComponent<SpriteRenderer>().sprite.name);
        // Loading the dungeon with Host.Load rather than Start keeps currentChar as the purchase
        // set it, since Start would reset it to 0.
        Host.Load("dungeon");
        Assert.Equal("red", Player.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void ALockedColourOrGunTheCoinsCannotPayForIsNotBought()
    {
        Start("colors", prefs: Prefs(("coins", 100)));
        // With 100 coins, red at 200 can't be bought: Start stays non-interactable and neither
        // coins nor the flag change.
        Do("click Next", "click Start");
        Assert.False(Get<Button>("Start").interactable);
        Assert.Equal(("colors", 100, 0), (Scene, PlayerPrefs.GetInt("coins"), PlayerPrefs.GetInt("redUnlocked")));

        Start("gunShop", prefs: Prefs(("coins", 10), ("gunsUnlocked", 1)));
        // In the same way, 10 coins can't buy the second gun at 20.
        Do("click Buy");
        Assert.False(Get<Button>("Buy").interactable);
        Assert.Equal(("Coins to unlock: 20", 10, 1), (Get<Text>("coinsToUnlock").text, PlayerPrefs.GetInt("coins"), PlayerPrefs.GetInt("gunsUnlocked")));
    }

    [Fact]
    public void GunShopSellsTheGunsInOrder()
    {
        Start("gunShop", prefs: Prefs(("coins", 100)));
        Text price = Get<Text>("coinsToUnlock");
        TextMeshProUGUI description = Get<TextMeshProUGUI>("description");
        // Guns are sold in order: the uzi is free, the shotgun costs 20 and the AK 50.
        // gunsUnlocked counts the guns bought.
        Assert.Equal("Coins to unlock: free", price.text);
        Assert.StartsWith("Uzi", description.text);
        Do("click Buy");
        Assert.Equal(("Coins to unlock: 20", 100), (Get<Text>("coinsToUnlock").text, PlayerPrefs.GetInt("coins")));
        Assert.StartsWith("Shotgun", Get<TextMeshProUGUI>("description").text);
        Do("click Buy");
        Assert.Equal((80, 2), (PlayerPrefs.GetInt("coins"), PlayerPrefs.GetInt("gunsUnlocked")));
        Assert.Equal("Coins to unlock: 50", Get<Text>("coinsToUnlock").text);
        Assert.StartsWith("AK", Get<TextMeshProUGUI>("description").text);
        Do("click Back");
        Assert.Equal("lobby", Scene);

        // With gunsUnlocked at 11 every gun is owned, so Buy only shows the final message and
        // takes no coins.
        Start("gunShop", prefs: Prefs(("coins", 1000), ("gunsUnlocked", 11)));
        Do("click Buy");
        Assert.Equal(("Wow you actually got them all", "gunShop", 1000), (Get<Text>("coinsToUnlock").text, Scene, PlayerPrefs.GetInt("coins")));
    }

    [Fact]
    public void ScoreScreenShowsTheScoreAndKeepsTheHighest()
    {
        // scoreAmount is static and Start doesn't reset it, so it is set before the scene loads. A
        // score of 8 replaces a highscore of 5, while 3 leaves it.
        score.scoreAmount = 8;
        Start("yourScore", prefs: Prefs(("highscore", 5)));
        Assert.Equal(("8", "8", 8), (Get<TextMeshProUGUI>("score").text, Get<TextMeshProUGUI>("highscore").text, PlayerPrefs.GetInt("highscore")));
        score.scoreAmount = 3;
        Start("yourScore", prefs: Prefs(("highscore", 5)));
        Assert.Equal(("3", "5", 5), (Get<TextMeshProUGUI>("score").text, Get<TextMeshProUGUI>("highscore").text, PlayerPrefs.GetInt("highscore")));
    }

    [Fact]
    public void TheFirstSoundHolderLastsAndRemovesBackgroundMusicInColors()
    {
        Start("menu");
        // The SFXController from the menu must still be the one held after Play, with no stray SFX
        // object left behind.
        SFXController first = SFXController.sFXController;
        Do("click Play");
        Assert.Same(first, SFXController.sFXController);
        Assert.True(first);
        Assert.Empty(All("SFX"));
        Assert.NotNull(GameObject.Find("bgMusic"));
        // bgMusic is still found right after Play, but a run started directly in colors has none.
        Start("colors");
        Assert.Null(GameObject.Find("bgMusic"));
    }
}
