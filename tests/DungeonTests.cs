/*
 * Exercises the dungeon scene through the Play helpers. Each test starts a fresh run with Start.
 * Most then call StopSpawner so waves don't interfere, place objects or set static game fields
 * directly, advance frames, and assert on positions, counters, PlayerPrefs and named objects.
 * Static fields such as score.scoreAmount, enemySpawner.enemyCounter and Gun.gunName persist
 * across frames and are read back to check results. Many frame counts are matched to timings in
 * the game scripts, so a change to a speed or a timer there can make a wait here too short.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class DungeonTests
{
    [Fact]
    public void GunCrateRollsAnUnlockedGunAndFillsItsAmmo()
    {
        Start("dungeon", prefs: Prefs(("gunsUnlocked", 2)));
        StopSpawner();
        // The loop waits frame by frame for each new crate, so the spawn rate is zeroed to keep
        // the 20 rounds from waiting on an interval.
        Get<gunSpawner>("gunSpawner").spawnRate = 0f;
        HashSet<string> rolled = new HashSet<string>();
        // Start fixes the random seed. With gunsUnlocked at 2, twenty crates must roll exactly the
        // uzi and the shotgun between them, as the final set comparison requires.
        for (int i = 0; i < 20; i++)
        {
            while (GameObject.Find("gunCrate") == null) Frames(1);
            GameObject crate = GameObject.Find("gunCrate");
            Frames(1);
            Put(Player, crate.transform.position.x, crate.transform.position.y);
            Frames(1);
            // Touching the crate destroys it; a destroyed Unity object converts to false.
            Assert.False(crate);
            rolled.Add(Gun.gunName);
            // The crate refills ammo for the rolled gun: 100 for the uzi and 20 otherwise, which
            // here means the shotgun.
            Assert.Equal(Gun.gunName == "uzi" ? 100 : 20, shooting.bulletCounter);
            Assert.Equal(Gun.gunName + "Sprite", Get<SpriteRenderer>("gun").sprite.name);
            // Moving the player back to the origin means the next crate is only taken when the
            // player is put on it.
            Put(Player, 0f, 0f);
        }
        Assert.Equal(new HashSet<string> { "uzi", "shotgun" }, rolled);
        Assert.NotEmpty(All("dustEffect"));
    }

    [Fact]
    public void HealthCrateGivesBackOneHpBelowFive()
    {
        Start("dungeon");
        StopSpawner();
        playerHealth health = Player.GetComponent<playerHealth>();
        GameObject crate = GameObject.Find("hpCrate");
        Put(Player, crate.transform.position.x, crate.transform.position.y);
        Frames(2);
        Assert.True(crate);
        // The player starts at 6 HP, so at full health touching the crate leaves it in place and
        // gives nothing.
        Assert.Equal(6f, health.HP);
        Put(Player, 0f, 0f);
        health.HP = 3f;
        Frames(2);
        // Two frames after HP is set to 3, the HP4 heart already shows black, so the hearts follow
        // HP from frame to frame.
        Assert.Equal(Color.black, health.HP4.color);
        Put(Player, crate.transform.position.x, crate.transform.position.y);
        Frames(2);
        Assert.False(crate);
        // From 3 HP the crate is used up and gives exactly one back. HP4 turns white and HP5 stays
        // black.
        Assert.Equal((4f, Color.white, Color.black), (health.HP, health.HP4.color, health.HP5.color));
    }

    [Fact]
    public void EnemiesHurtThePlayerUntilTheRunEndsWithItsScoreInTheCoins()
    {
        Start("dungeon", prefs: Prefs(("coins", 10)));
        StopSpawner();
        playerHealth health = Player.GetComponent<playerHealth>();
        // An enemy spawned on top of the player costs one HP, taking it from 6 to 5.
        SpawnEnemy(0, 0f, 0f);
        Frames(2);
        Assert.Equal(5f, health.HP);
        // A second enemy touching within the next 30 frames costs nothing. The following 40 frames
        // let that protection lapse before the bullet test.
        SpawnEnemy(0, 0f, 0f);
        Frames(30);
        Assert.Equal(5f, health.HP);
        Frames(40);
        // An enemy bullet from the shooting enemy's prefab, made at the player's spot, also costs
        // one HP.
        UnityEngine.Object.Instantiate(Get<enemySpawner>("spawner").enemys[2].GetComponent<shootingEnemy>().enemyBullet, new Vector3(), Quaternion.identity);
        Frames(2);
        Assert.Equal(4f, health.HP);
        Assert.Equal((Color.black, Color.white), (health.HP5.color, health.HP4.color));
        // Starting with 10 coins and a score of 7, the run must end on yourScore with 17 coins, so
        // the score is added to the saved coins.
        score.scoreAmount = 7;
        // Each round gives a fresh enemy 62 frames to hit, and the loop stops as soon as the scene
        // changes; ten rounds are more than the four hits left.
        for (int i = 0; i < 10 && Scene == "dungeon"; i++)
        {
            SpawnEnemy(0, 0f, 0f);
            Frames(62);
        }
        Assert.Equal(("yourScore", 17), (Scene, PlayerPrefs.GetInt("coins")));
        Assert.Equal("7", Get<TextMeshProUGUI>("score").text);
    }

    [Fact]
    public void BulletsTakeDamageAndAKilledEnemyDiesOnce()
    {
        Start("dungeon");
        StopSpawner();
        int killed = unlockableMatrix.purplesKilled;
        // The counter starts at 4 so the assert below can show that one kill lowers it to exactly
        // 3.
        enemySpawner.currentEnemyCounter = 4;
        GameObject enemy = SpawnEnemy(0, 0f, -4f);
        enemyHealth health = enemy.GetComponent<enemyHealth>();
        // Aims straight down at the enemy spawned four units below the player.
        Do("mouse 0 -9", "frames 2");
        Tap("Fire1");
        float shook = 0f;
        for (int i = 0; i < 15; i++)
        {
            Frames(1);
            shook = System.Math.Max(shook, System.Math.Abs(enemy.transform.position.x));
        }
        // One bullet lowers HP by exactly enemyHealth.bulletDamage.
        Assert.Equal(health.totalHP - enemyHealth.bulletDamage, health.HP);
        // It walks straight up at the player: the hit shakes it off that line, and it comes back.
        Assert.InRange(shook, 0.001f, 0.04f);
        Assert.Equal(0f, enemy.transform.position.x, 2);
        // At 1 HP the next hit is fatal. The asserts then check the death is counted once: score
        // 1, counter 3, purplesKilled up by one, and one death effect and one floating text.
        health.HP = 1f;
        Tap("Fire1");
        Frames(5);
        Assert.False(enemy);
        Assert.Equal((1, 3, killed + 1), (score.scoreAmount, enemySpawner.currentEnemyCounter, PlayerPrefs.GetInt("purplesKilled")));
        Assert.Contains("pop", Played());
        Assert.Single(All("deathEffect"));
        Assert.Single(All("floatingText"));
    }

    [Fact]
    public void EachEnemyKindMovesAndFiresItsOwnWay()
    {
        Start("dungeon");
        StopSpawner();
        Put(Player, 0f, 0f);
        // Kinds are indexes into the spawner's enemys array. Each enemy is placed so that its
        // behaviour shows along a single axis.
        GameObject chaser = SpawnEnemy(0, 6f, 0f);
        GameObject dasher = SpawnEnemy(1, 0f, 3.5f);
        GameObject far = SpawnEnemy(2, -9f, 0f), holding = SpawnEnemy(2, 0f, -4.5f), near = SpawnEnemy(2, 2f, 2f);
        GameObject ring = SpawnEnemy(3, 0f, 9f);
        Frames(30);
        // After 30 frames the chaser has closed from x 6 to about 4.5 toward the player at the
        // origin.
        Assert.Equal(4.5f, chaser.transform.position.x, 1);
        // The dasher is still at its start after 30 frames and has moved below y 3 only after 20
        // more.
        Assert.Equal(3.5f, dasher.transform.position.y, 3);
        // The far shooter approaches, the one at y -4.5 holds its place, and the near one backs
        // away to the right.
        Assert.True(far.transform.position.x > -9f);
        Assert.Equal(-4.5f, holding.transform.position.y, 3);
        Assert.True(near.transform.position.x > 2f);
        Frames(20);
        Assert.True(dasher.transform.position.y < 3f);
        Frames(75);
        // By then each of the three shooters has fired once.
        Assert.Equal(3, All("enemyBullet").Count);
        Frames(60);
        // The ring enemy fires a burst of eight radial bullets, and all of them are gone 120
        // frames later.
        Assert.Equal(8, All("radialBullet").Count);
        Frames(120);
        Assert.Empty(All("radialBullet"));
    }

    [Fact]
    public void EnemyBulletFliesToWhereThePlayerStoodAndEndsThere()
    {
        Start("dungeon");
        StopSpawner();
        // The shot is made at (5, 0) while the player is at the origin. Moving the player after
        // one frame checks that the bullet keeps its first target.
        GameObject shot = UnityEngine.Object.Instantiate(Get<enemySpawner>("spawner").enemys[2].GetComponent<shootingEnemy>().enemyBullet, new Vector3(5f, 0f, 0f), Quaternion.identity);
        Frames(1);
        Put(Player, 0f, 6f);
        Frames(60);
        Assert.False(shot);
        GameObject effect = GameObject.Find("enemyHitEffect");
        // The shot ends, and leaves its hit effect, at the origin where the player first stood.
        Assert.Equal((0f, 0f), (effect.transform.position.x, effect.transform.position.y));
    }

    /// <summary>
    /// Sets every enemy's HP to zero and leaves the death to the enemies themselves, so callers
    /// must run frames before the enemies are gone.
    /// </summary>
    static void KillAll()
    {
        foreach (GameObject enemy in Enemies()) enemy.GetComponent<enemyHealth>().HP = 0f;
    }

    [Fact]
    public void WavesSendFourAtATimeUpTo24AndEndWhenAllAreDead()
    {
        Start("dungeon");
        // A wave opens with four enemies already spawned and counted.
        Assert.Equal((4, 4), (Enemies().Count, enemySpawner.enemyCounter));
        // Each killed batch brings the next four, so enemyCounter stays a multiple of 4 on its way
        // to 24.
        while (enemySpawner.enemyCounter < 24)
        {
            KillAll();
            Frames(60);
            Assert.Equal(0, enemySpawner.enemyCounter % 4);
        }
        while (!enemySpawner.waveFinished) Frames(1);
        Assert.Equal((1, 4), (score.waveAmount, Enemies().Count));
        KillAll();
        Frames(3);
        Assert.Equal((2, 0), (score.waveAmount, enemySpawner.enemyCounter));
        Assert.False(enemySpawner.waveFinished);
    }

    [Fact]
    public void TheEnemyKindFollowsTheWave()
    {
        Start("dungeon");
        // kinds[w - 1] is the expected enemy name for wave w. Wave 10 is only checked for being
        // four of one kind.
        string[] kinds = { "purple", "purple", "gray", "gray", "lime", "darkPink", "darkPurple", "darkBrown", "darkBrown" };
        for (int wave = 1; wave <= 10; wave++)
        {
            Frames(1);
            KillAll();
            Frames(2);
            // Setting the wave and zeroing enemyCounter after clearing the field makes the spawner
            // send a fresh batch for that wave.
            score.waveAmount = wave;
            enemySpawner.enemyCounter = 0;
            while (Enemies().Count == 0) Frames(1);
            List<GameObject> spawned = Enemies();
            Assert.Equal(4, spawned.Count);
            Assert.All(spawned, e => Assert.Equal(spawned[0].name, e.name));
            if (wave < 10) Assert.Equal(kinds[wave - 1], spawned[0].name);
        }
    }

    [Fact]
    public void HudShowsPointsAndWave()
    {
        Start("dungeon");
        StopSpawner();
        // The HUD opens at 0 points and wave 1, and follows the static counters within one frame.
        Assert.Equal(("Points: 0", "Wave: 1"), (Get<Text>("Points").text, Get<Text>("Wave").text));
        score.scoreAmount = 3;
        score.waveAmount = 2;
        Frames(1);
        Assert.Equal(("Points: 3", "Wave: 2"), (Get<Text>("Points").text, Get<Text>("Wave").text));
    }

    [Fact]
    public void ChargeMeterFillsWhileFire1IsHeld()
    {
        Start("dungeon");
        StopSpawner();
        Image bar = Get<Image>("chargeBar");
        Do("hold Fire1", "frames 30");
        Assert.True(bar.enabled);
        // Thirty held frames fill half the bar, so a full charge takes 60 frames. After a release,
        // one held frame shows 1/60, so the charge starts over from zero.
        Assert.Equal(0.5f, bar.fillAmount, 2);
        Do("release Fire1", "frames 1");
        Assert.False(bar.enabled);
        Do("hold Fire1", "frames 1");
        Assert.Equal(1f / 60f, bar.fillAmount, 3);
    }

    [Fact]
    public void ShowPrintsSpritesColoursFillsAndHiddenParts()
    {
        Start("dungeon");
        StopSpawner();
        Player.GetComponent<playerHealth>().HP = 4f;
        Do("hold Fire1", "frames 30");
        // Each line of Show is a name and position, followed by the sprite, colour or fill where
        // present, and [hidden] for a disabled part.
        string[] screen = Show();
        Assert.Contains("player (0.00, 0.00) sprite green", screen);
        Assert.Contains("HP4 (1.00, 1.50)", screen);
        Assert.Contains("HP5 (2.00, 1.50) color (0.00, 0.00, 0.00)", screen);
        Assert.Contains("chargeBar (0.00, -5.00) fill 0.50", screen);
        Do("release Fire1", "frames 1");
        // Releasing hides the bar but keeps its last fill of 0.50.
        Assert.Contains("chargeBar (0.00, -5.00) fill 0.50 [hidden]", Show());
    }

    [Fact]
    public void FloatingTextRisesAndGoes()
    {
        Start("dungeon");
        StopSpawner();
        GameObject prefab = Get<enemySpawner>("spawner").enemys[0].GetComponent<enemyHealth>().floatTextPrefab;
        GameObject text = UnityEngine.Object.Instantiate(prefab, new Vector3(2f, 2f, 0f), Quaternion.identity);
        Frames(1);
        // After one frame the text has risen by half a unit and drifted at most half a unit
        // sideways. It is gone 12 frames later.
        Assert.Equal(2.5f, text.transform.position.y, 3);
        Assert.InRange(text.transform.position.x, 1.5f, 2.5f);
        Frames(12);
        Assert.False(text);
    }
}
