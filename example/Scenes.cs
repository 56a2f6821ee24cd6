// Does the engine's part for the game's scenes: each builder makes a scene's objects with
// placeholder art and sound, and wires the fields and buttons that the Inspector would.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    static readonly string[] colours = { "green", "red", "yellow", "blue", "orange", "pink", "brown", "white" };
    static readonly string[] enemyNames = { "purple", "gray", "lime", "darkPink", "darkPurple", "darkBrown" };
    static readonly string[] shopGuns = { "uzi", "shotgun", "ak", "sniper", "heavyRevolver", "rayGun", "purpleBeem", "purpleAK", "lmg", "tommy", "laserRifle" };

    /// <summary>Registers the six scenes in build order.</summary>
    public static void Register()
    {
        SceneManager.AddScene("menu", Menu);
        SceneManager.AddScene("colors", Colors);
        SceneManager.AddScene("lobby", Lobby);
        SceneManager.AddScene("dungeon", Dungeon);
        SceneManager.AddScene("gunShop", GunShop);
        SceneManager.AddScene("yourScore", YourScore);
    }

    static GameObject Make(string name, float x = 0f, float y = 0f, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }

    static Text Label(string name, string text, float x, float y)
    {
        Text label = Make(name, x, y).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static TextMeshProUGUI TmpLabel(string name, string text, float x, float y, GameObject parent = null)
    {
        TextMeshProUGUI label = Make(name, x, y, parent).AddComponent<TextMeshProUGUI>();
        label.text = text;
        return label;
    }

    static Button MakeButton(string name, UnityAction onClick, float x, float y, GameObject parent = null)
    {
        Button button = Make(name, x, y, parent).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    static Sprite[] Sprites(IEnumerable<string> names, string suffix)
    {
        List<Sprite> sprites = new List<Sprite>();
        foreach (string name in names) sprites.Add(new Sprite(name + suffix));
        return sprites.ToArray();
    }

    static Collider2D AddCollider(GameObject go, float radius, bool isTrigger)
    {
        Collider2D collider = go.AddComponent<Collider2D>();
        collider.radius = radius;
        collider.isTrigger = isTrigger;
        return collider;
    }

    /// <summary>Solid walls named wall just past each side of a room around the origin: large circles whose edges run along the sides.</summary>
    static void Walls(float halfWidth, float halfHeight)
    {
        const float radius = 100f;
        float[,] centres = { { -halfWidth - radius, 0f }, { halfWidth + radius, 0f }, { 0f, -halfHeight - radius }, { 0f, halfHeight + radius } };
        for (int i = 0; i < 4; i++) AddCollider(Make("wall", centres[i, 0], centres[i, 1]), radius, false);
    }

    /// <summary>Every scene's SFX holder and background music.</summary>
    static void Sound()
    {
        Make("bgMusic").AddComponent<AudioSource>();
        GameObject sfx = Make("SFX");
        SFXController controller = sfx.AddComponent<SFXController>();
        controller.Audio = sfx.AddComponent<AudioSource>();
        controller.click = new AudioClip("click", 0.1f);
        controller.bigshot = new AudioClip("bigshot", 0.2f);
        controller.shotgunR = new AudioClip("shotgunR", 0.2f);
        controller.hurt = new AudioClip("hurt", 0.3f);
        controller.gunPickup = new AudioClip("gunPickup", 0.3f);
        controller.enemyHurt = new AudioClip("enemyHurt", 0.2f);
        controller.pop = new AudioClip("pop", 0.2f);
        controller.laserRifle = new AudioClip("laserRifle", 0.2f);
    }

    static void Menu()
    {
        Sound();
        mainMenuController menu = Make("mainMenu").AddComponent<mainMenuController>();
        GameObject confirm = Make("confirmCanvas");
        menu.confirmCanvas = confirm.AddComponent<Canvas>();
        menu.confirmCanvas.enabled = false;
        MakeButton("Play", () => menu.loadScene("colors"), 0f, 2f);
        MakeButton("New Game", menu.newGame, 0f, 0f);
        MakeButton("Quit", menu.quitGame, 0f, -2f);
        MakeButton("Yes", menu.newGameYes, -1f, -4f, confirm);
        MakeButton("No", menu.newGameNo, 1f, -4f, confirm);
    }

    static void Colors()
    {
        Sound();
        characterSelectController select = Make("characterSelect").AddComponent<characterSelectController>();
        select.character = new List<Sprite>(Sprites(colours, ""));
        select.playerChar = Make("preview");
        select.sr = select.playerChar.AddComponent<SpriteRenderer>();
        select.sr.sprite = select.character[0];
        select.coinsToUnlock = Label("coinsToUnlock", "unlocked", 0f, -2f);
        select.myCoins = Label("myCoins", "My coins: 0", 0f, 3f);
        select.startBtn = MakeButton("Start", select.startGame, 0f, -4f);
        MakeButton("Next", select.nextOption, 2f, 0f);
        MakeButton("Back", select.backOption, -2f, 0f);
        MakeButton("Menu", () => select.loadScene("menu"), -4f, 3f);
    }

    /// <summary>The HUD that the player's scripts look up by name.</summary>
    static void Hud()
    {
        Label("coins", "coins: 0", -6f, 5f);
        Image charge = Make("circleChargeBG", 0f, 1f).AddComponent<Image>();
        charge.enabled = false;
        Label("BulletCounter", "Bullets: -", 6f, 5f).gameObject.AddComponent<bulletCounter>();
    }

    static void PauseMenu()
    {
        pauseMenu pause = Make("pauseMenu").AddComponent<pauseMenu>();
        GameObject panel = Make("PauseMenu");
        pause.pauseMenuUI = panel;
        MakeButton("Resume", pause.resume, 0f, 2f, panel);
        MakeButton("Main Menu", pause.loadMenu, 0f, 0f, panel);
        MakeButton("Quit", pause.quitGame, 0f, -2f, panel);
        pause.controllerStateB = MakeButton("Controller", pause.controllerOn, 0f, -4f, panel);
        TmpLabel("controllerText", "turn on controller", 0f, 0f, pause.controllerStateB.gameObject);
        panel.SetActive(false);
    }

    static GameObject[] Players()
    {
        GameObject[] effects = { Host.Prefab("hitEffect"), Host.Prefab("explosionEffect"), Host.Prefab("greenExplosionEffect") };
        GameObject bulletPrefab = Host.Prefab("bullet");
        bulletPrefab.tag = "bullet";
        bulletPrefab.AddComponent<Rigidbody2D>();
        AddCollider(bulletPrefab, 0.1f, false);
        SpriteRenderer bulletSprite = bulletPrefab.AddComponent<SpriteRenderer>();
        bullet shot = bulletPrefab.AddComponent<bullet>();
        shot.hitEffect = effects[0];
        shot.explosionEffect = effects[1];
        shot.greenExplosionEffect = effects[2];

        Sprite[] gunSprites = Sprites(colours, "Gun");
        Sprite[] bulletSprites = Sprites(new[] { "normal", "heavyRevolver", "waterGun", "rayGun", "purpleBeem", "yellow", "blue", "pink", "brown", "white", "purpleAK", "laserRifle" }, "Bullet");
        GameObject dash = Host.Prefab("dashEffect"), dust = Host.Prefab("dustEffect"), chargeEffect = Host.Prefab("chargeEffect"), purpleShot = Host.Prefab("purpleshotEffect");
        GameObject[] players = new GameObject[colours.Length];
        for (int i = 0; i < colours.Length; i++)
        {
            GameObject player = Host.Prefab("player");
            player.tag = "player";
            Rigidbody2D body = player.AddComponent<Rigidbody2D>();
            AddCollider(player, 0.5f, false);
            player.AddComponent<Animator>();
            player.AddComponent<SpriteRenderer>().sprite = new Sprite(colours[i]);
            Make("Aim", 0f, 0f, player);
            GameObject gun = Make("gun", 0f, 0f, player);
            GameObject firePoint = Make("firePoint", 1f, 0f, gun);
            GameObject cam = Make("Main Camera", 0f, 0f, player);
            cam.transform.localPosition = new Vector3(0f, 0f, -10f);

            playerMovement movement = player.AddComponent<playerMovement>();
            movement.rb = body;
            movement.gun = gun.AddComponent<Rigidbody2D>();
            movement.cam = cam.AddComponent<Camera>();
            movement.dashEffect = dash;
            movement.dustEffect = dust;
            playerHealth health = player.AddComponent<playerHealth>();
            SpriteRenderer[] icons = new SpriteRenderer[5];
            for (int h = 0; h < 5; h++) icons[h] = Make("HP" + (h + 1), h - 2f, 1.5f, player).AddComponent<SpriteRenderer>();
            health.HP1 = icons[0];
            health.HP2 = icons[1];
            health.HP3 = icons[2];
            health.HP4 = icons[3];
            health.HP5 = icons[4];
            health.dustEffect = dust;

            gun.AddComponent<SpriteRenderer>().sprite = gunSprites[i];
            shooting gunScript = gun.AddComponent<shooting>();
            gunScript.trailEffect = gun.AddComponent<TrailRenderer>();
            gunScript.trailEffect.enabled = false;
            gunScript.firePoint = firePoint.transform;
            gunScript.bulletPrefab = bulletPrefab;
            gunScript.shake = cam.AddComponent<shake>();
            gunScript.bulletSprite = bulletSprite;
            gunScript.BspriteArray = bulletSprites;
            gunScript.bulletCount = 5;
            gunScript.spread = 10f;
            gunScript.normalGunSprite = gunSprites[0];
            gunScript.RedGunSprite = gunSprites[1];
            gunScript.YellowGunSprite = gunSprites[2];
            gunScript.BlueGunSprite = gunSprites[3];
            gunScript.OrangeGunSprite = gunSprites[4];
            gunScript.PinkGunSprite = gunSprites[5];
            gunScript.BrownGunSprite = gunSprites[6];
            gunScript.WhiteGunSprite = gunSprites[7];
            gunScript.chargeEffect = chargeEffect;
            gunScript.purpleshotEffect = purpleShot;
            players[i] = player;
        }
        return players;
    }

    static void Lobby()
    {
        Sound();
        GameObject[] players = Players();
        lobbyManager lobby = Make("lobbyManager").AddComponent<lobbyManager>();
        lobby.player = players[0];
        lobby.playerRed = players[1];
        lobby.playerYellow = players[2];
        lobby.playerBlue = players[3];
        lobby.playerOrange = players[4];
        lobby.playerPink = players[5];
        lobby.playerBrown = players[6];
        lobby.playerWhite = players[7];
        lobby.playerArray = Sprites(colours, "");
        Hud();
        PauseMenu();
        TextMeshProUGUI text = TmpLabel("dialog", "", 0f, -5f);
        dialogController dialog = text.gameObject.AddComponent<dialogController>();
        dialog.textDisplay = text;
        dialog.typingSpeed = 0.05f;
        dialog.sentences = new[] { "Welcome to the lobby.", "The top door leads to the dungeon.", "Good luck!" };
        Door("dungeonDoor", 0f, 6f).sLevelToLoad = "dungeon";
        Door("shopDoor", 6f, 0f).sLevelToLoad = "gunShop";
        loadDungeon colorsDoor = Door("colorsDoor", -6f, 0f);
        colorsDoor.useIntegerToLoadLevel = true;
        colorsDoor.iLevelToLoad = 1;
        Walls(7f, 7f);
    }

    static loadDungeon Door(string name, float x, float y)
    {
        GameObject door = Make(name, x, y);
        AddCollider(door, 1f, true);
        return door.AddComponent<loadDungeon>();
    }

    static GameObject Enemy(int index, GameObject deathEffect, GameObject floatText, GameObject enemyBulletPrefab, GameObject radialBulletPrefab)
    {
        GameObject enemy = Host.Prefab(enemyNames[index]);
        enemy.tag = "purple";
        AddCollider(enemy, 0.5f, true);
        enemy.AddComponent<Rigidbody2D>();
        enemy.AddComponent<Animator>();
        SpriteRenderer sr = enemy.AddComponent<SpriteRenderer>();
        sr.sprite = new Sprite(enemyNames[index]);
        enemyHealth health = enemy.AddComponent<enemyHealth>();
        health.deathEffect = deathEffect;
        health.intensity = 0.2f;
        if (index % 2 == 0) health.floatTextPrefab = floatText;
        if (index == 0 || index == 5)
        {
            enemy.AddComponent<enemyMovement>().moveSpeed = index == 0 ? 3f : 4f;
        }
        else if (index == 1 || index == 4)
        {
            enemyDash dash = enemy.AddComponent<enemyDash>();
            dash.speed = index == 1 ? 3f : 4f;
            dash.stoppingDistance = 1f;
            dash.retreatDistance = 4f;
            dash.sr = sr;
        }
        else if (index == 2)
        {
            shootingEnemy shooter = enemy.AddComponent<shootingEnemy>();
            shooter.speed = 2f;
            shooter.stoppingDistance = 6f;
            shooter.retreatDistance = 3f;
            shooter.startTimeBtwShots = 2f;
            shooter.enemyBullet = enemyBulletPrefab;
            shooter.enemyBullet2 = radialBulletPrefab;
        }
        else
        {
            shotEnemyRadial radial = enemy.AddComponent<shotEnemyRadial>();
            radial.speed = 2f;
            radial.stoppingDistance = 6f;
            radial.retreatDistance = 3f;
            radial.startTimeBtwShots = 3f;
            radial.enemyBulletRadial = radialBulletPrefab;
        }
        return enemy;
    }

    static void Dungeon()
    {
        Sound();
        GameObject[] players = Players();
        PlayerInstance instance = Make("PlayerInstance").AddComponent<PlayerInstance>();
        instance.greenPrefab = players[0];
        instance.redPrefab = players[1];
        instance.yellowPrefab = players[2];
        instance.bluePrefab = players[3];
        instance.orangePrefab = players[4];
        instance.pinkPrefab = players[5];
        instance.BrownPrefab = players[6];
        instance.whitePrefab = players[7];
        Hud();
        Label("Points", "Points: 0", 0f, 5f).gameObject.AddComponent<score>();
        Label("Wave", "Wave: 1", 0f, 4f);
        Image bar = Make("chargeBar", 0f, -5f).AddComponent<Image>();
        bar.enabled = false;
        bar.gameObject.AddComponent<chargeIndicator>().chargeIndicatorUI = bar;

        GameObject hitEffect = Host.Prefab("enemyHitEffect");
        GameObject enemyBulletPrefab = Host.Prefab("enemyBullet");
        enemyBulletPrefab.tag = "enemyBullet";
        AddCollider(enemyBulletPrefab, 0.2f, true);
        enemyBulletPrefab.AddComponent<SpriteRenderer>();
        enemyBullet shot = enemyBulletPrefab.AddComponent<enemyBullet>();
        shot.speed = 6f;
        shot.hitEffect = hitEffect;
        GameObject radialBulletPrefab = Host.Prefab("radialBullet");
        radialBulletPrefab.tag = "enemyBullet";
        radialBulletPrefab.AddComponent<Rigidbody2D>();
        AddCollider(radialBulletPrefab, 0.2f, true);
        radialBulletPrefab.AddComponent<SpriteRenderer>();
        radialBulletPrefab.AddComponent<radialEnemyBullet>().speed = 4f;
        GameObject deathEffect = Host.Prefab("deathEffect");
        GameObject floatText = Host.Prefab("floatingText");
        floatText.AddComponent<TextMeshProUGUI>().text = "+1";
        floatText.AddComponent<floatingText>();

        GameObject spawner = Make("spawner");
        enemySpawner enemies = spawner.AddComponent<enemySpawner>();
        for (int i = 0; i < enemyNames.Length; i++) enemies.enemys[i] = Enemy(i, deathEffect, floatText, enemyBulletPrefab, radialBulletPrefab);
        enemies.spawnPoints = new[] { Make("spawnPoint1", -9f, 7f).transform, Make("spawnPoint2", 9f, 7f).transform, Make("spawnPoint3", -9f, -7f).transform, Make("spawnPoint4", 9f, -7f).transform };
        spawner.AddComponent<wavesTrigger>();

        GameObject dust = Host.Prefab("dustEffect");
        GameObject gunCrate = Host.Prefab("gunCrate");
        AddCollider(gunCrate, 0.5f, true);
        gunCrate.AddComponent<SpriteRenderer>();
        pickUp pick = gunCrate.AddComponent<pickUp>();
        pick.gunSprites = Sprites(new[] { "normal", "shotgun", "uzi", "ak", "sniper", "heavyRevolver", "waterGun", "rayGun", "purpleBeem", "purpleAK", "lmg", "tommy", "laserRifle" }, "Sprite");
        pick.dustEffect = dust;
        gunSpawner guns = Make("gunSpawner", 4f, 3f).AddComponent<gunSpawner>();
        guns.gunCrate = gunCrate;
        guns.spawnRate = 10f;
        GameObject hpCrate = Host.Prefab("hpCrate");
        AddCollider(hpCrate, 0.5f, true);
        hpCrate.AddComponent<SpriteRenderer>();
        hpCrate.AddComponent<hpup>().dustEffect = dust;
        healthSpawner health = Make("healthSpawner", -4f, -3f).AddComponent<healthSpawner>();
        health.hpcrate = hpCrate;
        health.spawnRate = 15f;

        float[,] corners = { { -12f, 9f }, { 12f, 9f }, { -12f, -9f }, { 12f, -9f } };
        for (int i = 0; i < 4; i++)
        {
            GameObject corner = Make("corners", corners[i, 0], corners[i, 1]);
            corner.tag = "corners";
            AddCollider(corner, 2f, true);
        }
        Walls(12f, 9f);
        PauseMenu();
    }

    static void GunShop()
    {
        Sound();
        gunShotController shop = Make("gunShop").AddComponent<gunShotController>();
        shop.sr = Make("preview").AddComponent<SpriteRenderer>();
        shop.gunSprite = new List<Sprite>(Sprites(shopGuns, ""));
        shop.coinsToUnlock = Label("coinsToUnlock", "", 0f, -2f);
        shop.myCoins = Label("myCoins", "My coins: 0", 0f, 3f);
        shop.textDisplay = TmpLabel("description", "", 0f, -3f);
        shop.gunDesc = new[]
        {
            "Uzi: a fast automatic with a hundred bullets.",
            "Shotgun: a spread of pellets at close range.",
            "AK: a steady automatic rifle.",
            "Sniper: slow, long and heavy hitting.",
            "Heavy revolver: big bullets, few of them.",
            "Ray gun: charge it up, then let go of a green blast.",
            "Purple beam: a charged shot that explodes.",
            "Purple AK: an automatic with a purple trail.",
            "LMG: heavy fire that pushes you back.",
            "Tommy: a very fast automatic.",
            "Laser rifle: a stream of lasers with a kick.",
        };
        shop.startBtn = MakeButton("Buy", shop.startGame, 0f, -4f);
        MakeButton("Back", shop.backButton, -4f, 3f);
    }

    static void YourScore()
    {
        Sound();
        highscoreController scores = Make("yourScore").AddComponent<highscoreController>();
        scores.scoreTxt = TmpLabel("score", "0", 0f, 1f);
        scores.highscoreText = TmpLabel("highscore", "0", 0f, -1f);
        MakeButton("Menu", () => scores.loadScene("menu"), -2f, -4f);
        MakeButton("Retry", () => scores.loadScene("dungeon"), 2f, -4f);
    }
}
