/*
 * Drives the lobby scene through input commands. It checks walking, rolling, aiming, the colour
 * pistols and the guns, ammo, the dialog, the pause menu and camera shake. Each test calls Start
 * for a fresh run, uses Do and Tap to set axes, move the mouse or hold buttons, and uses Frames to
 * let the game update before asserting. The current gun is read and set through Play.Gun, and
 * bullets and effects are counted by object name with All.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class LobbyTests
{
    [Fact]
    public void DoorsLoadTheirSceneByNameAndByIndex()
    {
        Start("lobby");
        // Forty frames of walking right reach the door to gunShop, and forty frames left reach the
        // one to colors.
        Do("axis Horizontal 1", "frames 40");
        Assert.Equal("gunShop", Scene);
        Start("lobby");
        Do("axis Horizontal -1", "frames 40");
        Assert.Equal("colors", Scene);
    }

    [Fact]
    public void PlayerWalksRollsAndAims()
    {
        Start("lobby");
        GameObject player = Player;
        // Six frames at full axis, then one with the axis at zero, move the player exactly one
        // unit right.
        Do("axis Horizontal 1", "frames 6", "axis Horizontal 0", "frames 1");
        Assert.Equal(1f, player.transform.position.x, 2);

        SpriteRenderer gunSprite = Get<SpriteRenderer>("gun");
        // Holding Fire2 while pressing down starts a roll: the gun sprite hides and the player
        // slides down by more than 0.4.
        Do("axis Vertical -1", "hold Fire2", "frames 2", "release Fire2");
        Assert.False(gunSprite.enabled);
        Assert.True(player.transform.position.y < -0.4f);
        // Fifteen frames later the roll is over, the gun shows again and dust has been left. The
        // next 5 frames confirm the player stays put with no input.
        Do("axis Vertical 0", "frames 15");
        Assert.True(gunSprite.enabled);
        Assert.NotEmpty(All("dustEffect"));
        float y = player.transform.position.y;
        Frames(5);
        Assert.Equal(y, player.transform.position.y);

        Rigidbody2D gun = Get<Rigidbody2D>("gun");
        Vector3 at = player.transform.position;
        // With the mouse 5 units straight above, the gun points at 90 degrees. With controllerOn,
        // the Mouse X and Y axes aim it instead, here giving 0.
        Do($"mouse {at.x} {at.y + 5}", "frames 2");
        Assert.Equal(90f, gun.rotation, 2);
        playerMovement.controllerOn = true;
        Do("axis Mouse X 1", "axis Mouse Y 0", "frames 2");
        Assert.Equal(0f, gun.rotation, 2);
    }

    [Fact]
    public void ColourPistolsFireTheirOwnWay()
    {
        // currentChar 1 fires three bullets, all within the spread of the -90 aim, at damage 1.
        // currentChar 2 fires a single bullet at damage 5.
        Start("lobby", currentChar: 1);
        Do("mouse 0 -9", "frames 2");
        Tap("Fire1");
        Assert.Equal(3, All("bullet").Count);
        AssertSpread(-90f);
        Assert.Equal(1f, enemyHealth.bulletDamage);

        Start("lobby", currentChar: 2);
        Tap("Fire1");
        Assert.Single(All("bullet"));
        Assert.Equal(5f, enemyHealth.bulletDamage);
    }

    [Fact]
    public void ChargedGunsFireOnlyAfterAFullCharge()
    {
        foreach (string name in new[] { "rayGun", "purpleBeem" })
        {
            Start("lobby");
            Gun.gunName = name;
            // Neither charged gun fires after 50 held frames, but each has fired once by 65.
            // Releasing clears the circle's fill.
            Do("mouse 0 -9", "hold Fire1", "frames 50");
            Assert.Empty(All("bullet"));
            Assert.True(Get<Image>("circleChargeBG").enabled);
            Frames(15);
            Assert.Single(All("bullet"));
            Do("release Fire1", "frames 1");
            Assert.Equal(0f, Get<Image>("circleChargeBG").fillAmount);
        }
    }

    [Fact]
    public void AmmoIsSpentAndShownAndAnEmptyGunFallsBackToThePistol()
    {
        Start("lobby");
        Text label = Get<Text>("BulletCounter");
        Frames(1);
        // The pistol shows a dash instead of a count.
        Assert.Equal("Bullets: -", label.text);
        Gun.gunName = "uzi";
        shooting.bulletCounter = 100;
        Frames(10);
        Tap("Fire1");
        Assert.Equal(("Bullets: 99", 99), (label.text, Gun.uziBullets));
        // With one uzi bullet left, the first shot spends it. The next leaves the uzi for the
        // pistol with 0 stored.
        Gun.uziBullets = 1;
        Frames(10);
        Tap("Fire1");
        Frames(10);
        Tap("Fire1");
        Assert.Equal(("pistol", 0), (Gun.gunName, Gun.uziBullets));
        Gun.gunName = "uzi";
        // Fire3 switches back to the pistol and its dash label at once.
        Tap("Fire3");
        Assert.Equal(("pistol", "Bullets: -"), (Gun.gunName, label.text));
    }

    /// <summary>The bullets in flight head different ways, each within the gun's spread of the aim.</summary>
    static void AssertSpread(float aim)
    {
        HashSet<float> headings = new HashSet<float>();
        foreach (GameObject shot in All("bullet"))
        {
            Vector2 v = shot.GetComponent<Rigidbody2D>().velocity;
            // Atan2 turns the velocity into a heading in radians, converted to degrees to compare
            // with the aim and Gun.spread.
            headings.Add(Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg);
        }
        // Distinct headings: any two bullets flying the same way make the counts differ.
        Assert.Equal(All("bullet").Count, headings.Count);
        Assert.All(headings, h => Assert.InRange(h, aim - Gun.spread, aim + Gun.spread));
    }

    [Fact]
    public void ShotgunAlternatesItsSoundAndSpreadsItsPelletsEachShot()
    {
        Start("lobby");
        Gun.gunName = "shotgun";
        Gun.shotgunBullets = 20;
        Tap("Fire1");
        // The first shot plays bigshot and fires five pellets. The second, 70 frames later, plays
        // shotgunR. Each shot costs one shell, so 20 become 18.
        Assert.Equal(("bigshot", 5), (Played()[^1], All("bullet").Count));
        AssertSpread(0f);
        Frames(70);
        Tap("Fire1");
        Assert.Equal(("shotgunR", 5), (Played()[^1], All("bullet").Count));
        Assert.Equal(18, Gun.shotgunBullets);
    }

    [Fact]
    public void BulletImpactFollowsTheCurrentGun()
    {
        // For each gun, the expected last frame (within 2) on which the hit effect and the bullet
        // are still seen, counted from the first impact.
        foreach ((string gun, int effectFrames, int bulletFrames) in new[] { ("pistol", 180, 60), ("uzi", 6, 30) })
        {
            Start("lobby");
            Gun.gunName = gun;
            Do("mouse 0 -9", "frames 10");
            Tap("Fire1");
            // Waits up to 30 frames for the first hit effect, so the counting below starts at the
            // impact.
            for (int wait = 0; wait < 30 && All("hitEffect").Count == 0; wait++) Frames(1);
            int lastEffect = 0, lastBullet = 0;
            for (int frame = 1; frame < 200; frame++)
            {
                Frames(1);
                if (All("hitEffect").Count > 0) lastEffect = frame;
                if (All("bullet").Count > 0) lastBullet = frame;
            }
            Assert.InRange(lastEffect, effectFrames - 2, effectFrames);
            Assert.InRange(lastBullet, bulletFrames - 2, bulletFrames);
        }
    }

    [Fact]
    public void DialogTypesEachSentenceAndSpaceMovesOn()
    {
        Start("lobby");
        dialogController dialog = Get<dialogController>("dialog");
        TextMeshProUGUI text = dialog.textDisplay;
        // After 9 frames, two to four leading characters of the first sentence are shown.
        Frames(9);
        Assert.InRange(text.text.Length, 2, 4);
        Assert.StartsWith(text.text, dialog.sentences[0]);
        // Space while a sentence is typing does not skip it. Once the sentence is done, Space
        // starts the next from its first letter, and past the last sentence the text is empty.
        Do("key Space", "frames 1");
        Assert.StartsWith(text.text, dialog.sentences[0]);
        Frames(60);
        Assert.Equal(dialog.sentences[0], text.text);
        Do("key Space", "frames 1");
        Assert.Equal(dialog.sentences[1].Substring(0, 1), text.text);
        Frames(120);
        Do("key Space", "frames 121", "key Space", "frames 1");
        Assert.Equal("", text.text);
    }

    [Fact]
    public void EscapePausesAndThePauseMenuWorks()
    {
        Start("lobby");
        GameObject player = Player;
        // Escape sets timeScale to 0 and shows PauseMenu, and the player does not move while
        // paused.
        Do("key Escape", "frames 1", "axis Horizontal 1", "frames 10");
        Assert.Equal((0f, true, 0f), (Time.timeScale, GameObject.Find("PauseMenu") != null, player.transform.position.x));
        Do("click Controller");
        Assert.Equal((true, "turn off controller"), (playerMovement.controllerOn, Get<TextMeshProUGUI>("controllerText").text));
        Do("click Controller");
        Assert.Equal((false, "turn on controller"), (playerMovement.controllerOn, Get<TextMeshProUGUI>("controllerText").text));
        // Escape again resumes. Ten frames of the still-held axis now carry the player past x 1.
        Do("key Escape", "frames 10");
        Assert.Equal((1f, false), (Time.timeScale, GameObject.Find("PauseMenu") != null));
        Assert.True(player.transform.position.x > 1f);
        // Main Menu from the pause screen loads the menu and restores timeScale to 1.
        Do("key Escape", "frames 1", "click Main Menu");
        Assert.Equal(("menu", 1f), (Scene, Time.timeScale));
    }

    [Fact]
    public void ShootingShakesTheCameraThenItComesBack()
    {
        Start("lobby");
        Transform cam = GameObject.Find("Main Camera").transform;
        Vector3 rest = cam.localPosition;
        Tap("Fire1");
        Assert.NotEqual(rest, cam.localPosition);
        // One shot moves the camera off its rest by less than 0.04 in x, and it is back at rest
        // within 10 frames.
        Assert.InRange(cam.localPosition.x - rest.x, -0.04f, 0.04f);
        Frames(10);
        Assert.Equal(rest, cam.localPosition);
    }
}
