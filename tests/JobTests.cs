/*
 * Plays the game through Program.Do commands, then reads back scene objects, PlayerPrefs, Host
 * fields and game statics to check each job. The commands are clicks by object name, Escape and F8
 * keys, screen touches and waits in seconds. Every test starts from GameTest's fresh state: empty
 * PlayerPrefs, reset statics and Random seeded with 7. So a test seeds prefs such as coins or
 * Level0 before it navigates, and the scripts read those values when their scene loads. Spawn
 * places prefabs relative to the cat. A short wait of 0.02 seconds after a spawn lets the object
 * run and any contact register before the assertions.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test for each job of ../shared/jobs.md, played from the example as a player plays it.
public class JobTests : GameTest
{
    /// <summary>
    /// Pushes the cat's three timer fields to a million seconds. The tests that call this rely on
    /// the result: only the objects they spawn themselves come near the cat in the seconds they
    /// wait.
    /// </summary>
    static void NoSpawns() { Cat.time = Cat.coinTime = Cat.shildTime = 1e6f; }
    /// <summary>
    /// True when GameObject.Find returns an object of that name. Tests use it to see whether a
    /// clone was made or has gone.
    /// </summary>
    static bool Exists(string name) { return GameObject.Find(name) != null; }

    /// <summary>
    /// The menu dialogs open and close one at a time. While the mode canvas is open, PlayButton's
    /// animator is off. A second Escape on the bare Home screen opens the quit dialog instead of
    /// leaving.
    /// </summary>
    [Fact]
    public void MainMenuDialogsOpenAndClose()
    {
        Do("click PlayButton");
        Assert.True(Shown("ModeCanvas"));
        Assert.False(Get<Animator>("PlayButton").enabled);
        Do("key Escape");
        Assert.False(Shown("ModeCanvas"));
        Assert.True(Get<Animator>("PlayButton").enabled);
        Do("key Escape");
        Assert.True(Shown("QuitCanvas"));
        Do("click QuitNo", "click HelpButton");
        Assert.False(Shown("QuitCanvas"));
        Assert.True(Shown("HelpCanvas"));
        Do("key Escape", "click CarsButton", "click AskShow");
        Assert.False(Shown("HelpCanvas"));
        Assert.True(Shown("AskPurchase"));
        // Each Escape closes one layer: first the purchase dialog, then the car selection canvas.
        Do("key Escape", "key Escape");
        Assert.False(Shown("AskPurchase"));
        Assert.False(Shown("CarSelectionCanvas"));
        Do("click NotEnough");
        Assert.True(Shown("InsufficientCanvas"));
        Do("click InsufficientClose");
        Assert.False(Shown("InsufficientCanvas"));
        // Quitting is checked through the printed "Quit" and Host.quit. Carriage returns are
        // stripped so the comparison holds with either line ending.
        Assert.Equal("Quit\n", Printed(() => Do("click QuitButton", "click QuitYes")).Replace("\r", ""));
        Assert.True(Host.quit);
        Do("click StoreButton");
        Assert.Equal("CarStore", Host.scene);
    }

    /// <summary>
    /// The music choice is stored as Music = 1. It must hold after a trip to LevelSelection and
    /// back to Home, and again inside a level. Screen.sleepTimeout starts at -1, which is Unity's
    /// SleepTimeout.NeverSleep.
    /// </summary>
    [Fact]
    public void MusicChoiceIsSavedAndFollowedInEveryScene()
    {
        Assert.True(Get<AudioSource>("Music").enabled);
        Assert.Equal(-1, Screen.sleepTimeout);
        Do("click MusicButton");
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Assert.False(Get<AudioSource>("Music").enabled);
        Do("click PlayButton", "click EasyButton", "key Escape");
        Assert.Equal("Home", Host.scene);
        // Coming back to Home must leave exactly one DoNotDestroy object, not one per visit.
        Assert.Single(UnityEngine.Object.FindObjectsOfType<DoNotDestroy>());
        Assert.False(Get<AudioSource>("Music").enabled);
        Assert.Equal("off", Get<Image>("MusicButton").sprite.name);
        // PauseSound is called directly. It still plays on the "Sounds" source while music is off,
        // so the music switch does not silence it.
        Sounds.PauseSound();
        Assert.Equal("pause", Get<AudioSource>("Sounds").lastPlayed.name);
        Play(1);
        Assert.False(Get<AudioSource>("Music").enabled);
    }

    /// <summary>
    /// With sound on, a tap on Help plays "tap" on TapSound. After Sound is clicked (stored as 1),
    /// a chest still pays out, but the TreasurySound source stays silent.
    /// </summary>
    [Fact]
    public void SoundChoiceGatesEffectsAndTaps()
    {
        Do("click HelpButton");
        Assert.Equal("tap", Get<AudioSource>("TapSound").lastPlayed.name);
        Do("click SoundButton");
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal("off", Get<Image>("SoundButton").sprite.name);
        Play(1);
        Spawn(Cat.chestCartoon, 0, 0);
        Do("wait 0.02");
        // Coins start at 0 from the empty PlayerPrefs, so 10 is exactly one chest.
        Assert.Equal(10, PlayerPrefs.GetInt("coins"));
        Assert.False(GameObject.FindGameObjectWithTag("TreasurySound").GetComponent<AudioSource>().isPlaying);
    }

    /// <summary>
    /// Two clicks on the same button alternate: the first fires "play" on SetImg, the second
    /// "play2" on SetCircle.
    /// </summary>
    [Fact]
    public void SettingsPanelAlternatesItsTriggers()
    {
        Do("click SettingsButton");
        Assert.Equal("play", Get<Animator>("SetImg").lastTrigger);
        Do("click SettingsButton");
        Assert.Equal("play2", Get<Animator>("SetCircle").lastTrigger);
    }

    /// <summary>
    /// Sharing is read from console output. The device call is printed as an ACTION_SEND intent of
    /// type text/plain with a subject extra and a store link.
    /// </summary>
    [Fact]
    public void ShareHandsAnIntentToTheDevice()
    {
        string printed = Printed(() => Do("click ShareButton"));
        Assert.Contains("startActivity(android.content.Intent action=android.content.Intent.ACTION_SEND type=text/plain", printed);
        Assert.Contains("android.content.Intent.EXTRA_SUBJECT=Save the cat from the dogs!", printed);
        Assert.Contains("details?id=com.catcar.dogchase&hl=en", printed);
    }

    /// <summary>
    /// Clicking RateNow prints an OpenURL line. The canvas is still up at 2.9 seconds and gone by
    /// 3.1, so it closes between those times. ChangeLevel.no keeps the 1 that GameTest gave it.
    /// </summary>
    [Fact]
    public void RateOpensTheStoreAndClosesLater()
    {
        Do("click RateButton");
        Assert.True(Shown("RateCanvas"));
        Assert.Contains("OpenURL https://", Printed(() => Do("click RateNow")));
        Do("wait 2.9");
        Assert.True(Shown("RateCanvas"));
        Do("wait 0.2");
        Assert.False(Shown("RateCanvas"));
        Assert.Equal(1, ChangeLevel.no);
    }

    /// <summary>
    /// The garage starts with 200 coins. Clicking Car2 opens no purchase dialog and only fires
    /// "Active" on CoinBox. Car1 asks 150 and buying it leaves 200 - 150 = 50. Buying also stores
    /// Car1 = 1, selects Car1, hides its lock and moves the selection mark away from car 0.
    /// </summary>
    [Fact]
    public void GarageSellsSelectsAndDrivesCars()
    {
        PlayerPrefs.SetInt("coins", 200);
        Do("click StoreButton", "click Car2");
        Assert.False(Shown("AskPurchase"));
        Assert.Equal("Active", Get<Animator>("CoinBox").lastTrigger);
        Do("click Car1");
        Assert.True(Shown("AskPurchase"));
        Assert.Equal("150", Get<Text>("AskCost").text);
        Do("click BuyButton");
        // The holders are indexed by car number, so this relies on FindObjectsOfType returning
        // them in that order.
        CarHolder[] cars = UnityEngine.Object.FindObjectsOfType<CarHolder>();
        Assert.Equal(50, PlayerPrefs.GetInt("coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Car1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Selected_Car"));
        Assert.False(cars[1].lock1.activeSelf);
        Assert.False(cars[0].selection.activeSelf);
        Assert.Equal("OFFROAD JEEP", Get<Text>("CarName").text);
        Do("click Car0");
        Assert.Equal(0, PlayerPrefs.GetInt("Selected_Car"));
        Assert.False(cars[1].selection.activeSelf);
        // Selecting Car1 and then starting level 1 must put an object named Car1 in the level and
        // none named Car0.
        Do("click Car1", "key Escape", "click LevelButton1");
        Assert.True(Exists("Car1"));
        Assert.False(Exists("Car0"));
    }

    /// <summary>
    /// Picking Hard and backing out marks Hard on the buttons (sp22 on Hard, sp11 on Easy) and on
    /// the CarBG background. In a Hard level the cat's relative force is 850 and a dog's is 800
    /// once it has run briefly.
    /// </summary>
    [Fact]
    public void HardModeShowsOnTheButtonsAndSpeedsUp()
    {
        Do("click PlayButton", "click HardButton", "key Escape");
        Assert.Equal("sp22", Get<Image>("HardButton").sprite.name);
        Assert.Equal("sp11", Get<Image>("EasyButton").sprite.name);
        Assert.Equal("HardBG", Get<Image>("CarBG").sprite.name);
        Do("click PlayButton", "click HardButton", "click LevelButton1", "click CloseButton");
        Assert.Equal(850, Cat.GetComponent<ConstantForce2D>().relativeForce.y);
        GameObject dog = Spawn(Cat.Cops[0], 30, 30);
        Do("wait 0.02");
        Assert.Equal(800, dog.GetComponent<ConstantForce2D>().relativeForce.y);
    }

    /// <summary>
    /// Endless starts from Home through the mode dialog, or from the level page through Mode, which
    /// loads Level1 directly. Either way AutoMove.endless becomes 1, up from the -1 set by
    /// GameTest.
    /// </summary>
    [Fact]
    public void EndlessModeStartsFromHomeOrTheLevelPage()
    {
        Do("click PlayButton", "click EndlessButton");
        Assert.Equal(1, AutoMove.endless);
        Assert.Equal("End Less Mode", Get<Text>("LevelText").text);
        Assert.StartsWith("This is Endless mode", Get<Text>("Description").text);
        Do("click HomeButton", "click PlayButton", "click EasyButton", "click ModeButton", "click EndlessButton");
        Assert.Equal("Level1", Host.scene);
        Assert.Equal(1, AutoMove.endless);
    }

    /// <summary>
    /// The player has 600 coins. World3 neither opens nor charges. World2 opens for 600 - 100 = 500
    /// and sets MapManager.index to 1. Going back to World1 and then to World2 again charges
    /// nothing more.
    /// </summary>
    [Fact]
    public void WorldOpensByCoinsOrEarlierUnlock()
    {
        PlayerPrefs.SetInt("coins", 600);
        Do("click PlayButton", "click EasyButton", "click World3");
        Assert.Equal(0, MapManager.index);
        Assert.Equal(600, PlayerPrefs.GetInt("coins"));
        Do("click World2");
        Assert.Equal(1, MapManager.index);
        Assert.Equal(100, PlayerPrefs.GetInt("coins"));
        Do("click World1");
        Assert.Equal(0, MapManager.index);
        Do("click World2");
        Assert.Equal(1, MapManager.index);
        Assert.Equal(100, PlayerPrefs.GetInt("coins"));
    }

    /// <summary>
    /// With Level0 at 0, only level 1 can be played. LevelButton2 shows its second child, its lock,
    /// and clicking it keeps the scene on LevelSelection. Loading level 1 sets CurruntLevel to 1
    /// and stores Level01 = 1.
    /// </summary>
    [Fact]
    public void LockedLevelsStayShutAndReachableOnesLoad()
    {
        Do("click PlayButton", "click EasyButton", "click LevelButton2");
        Assert.Equal("LevelSelection", Host.scene);
        Assert.True(GameObject.Find("LevelButton2").transform.GetChild(1).gameObject.activeSelf);
        Assert.False(GameObject.Find("LevelButton1").transform.GetChild(1).gameObject.activeSelf);
        Do("click LevelButton1");
        Assert.Equal("Level1", Host.scene);
        Assert.Equal(1, LevelManager.CurruntLevel);
        Assert.Equal(1, PlayerPrefs.GetInt("Level01"));
    }

    /// <summary>
    /// Each way back is checked. Escape from LevelSelection goes Home. The garage's Escape returns
    /// to the level page, where the Mode dialog opens and closes. The Back and Home buttons go
    /// Home, and the Levels button in a level returns to LevelSelection.
    /// </summary>
    [Fact]
    public void BackKeysAndPageButtonsLeadBack()
    {
        Do("click PlayButton", "click EasyButton", "key Escape");
        Assert.Equal("Home", Host.scene);
        Do("click PlayButton", "click EasyButton", "click GarageButton");
        Assert.Equal("CarStore", Host.scene);
        Do("key Escape", "click ModeButton");
        Assert.True(Shown("ModeCanvas"));
        Do("click CloseMode");
        Assert.False(Shown("ModeCanvas"));
        Do("click BackButton");
        Assert.Equal("Home", Host.scene);
        Do("click PlayButton", "click EasyButton", "click HomeButton");
        Assert.Equal("Home", Host.scene);
        Play(1);
        Do("click LevelsButton");
        Assert.Equal("LevelSelection", Host.scene);
    }

    /// <summary>
    /// Level0 = 1 makes level 2 playable. Two seconds into the intro the clock still reads 00:35
    /// and the cat is disabled at the origin, so nothing runs until Close. Two seconds after Close
    /// the clock reads 00:32 and the cat has climbed more than 10 units.
    /// </summary>
    [Fact]
    public void IntroHoldsPlayUntilClosed()
    {
        PlayerPrefs.SetInt("Level0", 1);
        Do("click PlayButton", "click EasyButton", "click LevelButton2", "wait 2");
        Assert.True(Shown("StartingCanvas"));
        Assert.Equal("Survive for 00:35 seconds and save your cat...", Get<Text>("Description").text);
        Assert.Equal("00:35", Get<Text>("Clock").text);
        Assert.False(Cat.enabled);
        Assert.Equal(Vector3.zero, Cat.transform.position);
        Do("click CloseButton", "wait 2");
        Assert.False(Shown("StartingCanvas"));
        Assert.True(GameState.isPlaying());
        Assert.Equal("00:32", Get<Text>("Clock").text);
        Assert.True(Cat.transform.position.y > 10);
    }

    /// <summary>
    /// Level 6 sets the title, the bg6 sprite on Sheet's 25th child and a 35-second clock. After
    /// Close it also sets the sp4 footprint, a time scale of 1.3 and, on a spawned dog, the paw2
    /// print.
    /// </summary>
    [Fact]
    public void LevelSetUpFollowsTheLevel()
    {
        PlayerPrefs.SetInt("Level0", 5);
        Do("click PlayButton", "click EasyButton", "click LevelButton6");
        Assert.Equal("Level 6", Get<Text>("LevelText").text);
        Assert.Equal("bg6", GameObject.Find("Sheet").transform.GetChild(24).GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("00:35", Get<Text>("Clock").text);
        Do("click CloseButton");
        Assert.Equal("sp4", Get<FootStep>("FootStep").footleft.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(1.3f, Time.timeScale);
        Missile dog = Spawn(Cat.Cops[0], 30, 30).GetComponent<Missile>();
        Do("wait 0.02");
        Assert.Equal("paw2", dog.footright.GetComponent<SpriteRenderer>().sprite.name);
    }

    /// <summary>
    /// The first drag, from (300, 200) to (200, 300), turns both the cat and the wheel to 10
    /// degrees on z. The second drag, straight down at x = 100, brings the wheel to 20. Precision 2
    /// means the angles must match to two decimal places. The turned cat then drifts more than 3
    /// units left in one second. Meanwhile the camera keeps its vertical offset, and footprints and
    /// more than one smoke clone appear.
    /// </summary>
    [Fact]
    public void WheelTurnsTheRunningCarAndTheCameraFollows()
    {
        Do("click PlayButton", "click EasyButton", "click LevelButton1", "wait 1", "click CloseButton");
        Vector3 start = Cat.transform.position, offset = Camera.main.transform.position - start;
        Do("wait 0.6");
        Assert.True(Cat.transform.position.y > start.y + 10);
        Do("touch 300 200", "touch 200 300", "release");
        Assert.Equal(10, Cat.transform.eulerAngles.z, 2);
        Assert.Equal(10, GameObject.Find("SteeringWheel").transform.eulerAngles.z, 2);
        Do("touch 100 210", "touch 100 190", "release");
        Assert.Equal(20, GameObject.Find("SteeringWheel").transform.eulerAngles.z, 2);
        float x = Cat.transform.position.x;
        Do("wait 1");
        Assert.True(Cat.transform.position.x < x - 3);
        Assert.Equal(offset.y, (Camera.main.transform.position - Cat.transform.position).y, 2);
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<SpriteRenderer>(), r => r.name == "FootLeft(Clone)");
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<SpriteRenderer>(), r => r.name == "FootRight(Clone)");
        Assert.True(UnityEngine.Object.FindObjectsOfType<ParticleSystem>().Count(p => p.name == "Smoke(Clone)") > 1);
    }

    /// <summary>
    /// A dog is placed 30 units right of the cat. Its fifth child, the arrow, must sit 12 units
    /// from the cat. Its x offset must exceed 11.5, so it lies almost straight toward the dog, and
    /// its scale must not be zero.
    /// </summary>
    [Fact]
    public void ArrowSitsBetweenTheCatAndItsDog()
    {
        Play(1);
        GameObject dog = Spawn(Cat.Cops[0], 30, 0);
        Do("wait 0.02");
        Transform arrow = dog.transform.GetChild(4);
        Vector3 d = arrow.position - Cat.transform.position;
        Assert.Equal(12, new Vector2(d.x, d.y).magnitude, 2);
        Assert.True(d.x > 11.5f, "the arrow is not on the dog's side: " + d);
        Assert.NotEqual(Vector3.zero, arrow.localScale);
    }

    /// <summary>
    /// A Dog(Clone) must appear within two seconds of play. Then spawning stops, and a dog placed
    /// 15 units right must face the cat. A dot product above 0.99 allows about 8 degrees, since cos
    /// 8° ≈ 0.990.
    /// </summary>
    [Fact]
    public void DogsChaseAndTwoThatMeetFallAsleep()
    {
        Play(1);
        Do("wait 2");
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<Missile>(), m => m.name == "Dog(Clone)");
        NoSpawns();
        GameObject dog = Spawn(Cat.Cops[0], 15, 0);
        Do("wait 0.02");
        Vector3 heading = dog.transform.rotation * Vector3.up, to = Cat.transform.position - dog.transform.position;
        Assert.True(Vector3.Dot(heading, to.normalized) > 0.99f);
        Do("wait 0.5");
        // Half a second later the dog's z angle must lie between 45 and 85 degrees.
        Assert.InRange(dog.transform.eulerAngles.z, 45, 85);
        // Two dogs one unit apart meet at once. Both lose their tag, b's Missile is turned off,
        // a's second child cross-fades to Sleep, and the counter reads 2.
        GameObject a = Spawn(Cat.Cops[0], 40, 40), b = Spawn(Cat.Cops[0], 41, 40);
        Do("wait 0.02");
        Assert.Equal("Untagged", a.tag);
        Assert.Equal("Untagged", b.tag);
        Assert.False(b.GetComponent<Missile>().enabled);
        Assert.Equal("Sleep", a.transform.GetChild(1).GetComponent<Animation>().lastCrossFade);
        Assert.Equal("2", Cat.copCounter.text);
        // The three spawns must together produce a MissileBomb, a HeliMissile and a Shot clone.
        Spawn(Cat.Cops[1], -30, 0);
        Spawn(Cat.Cops[2], 0, -30);
        Spawn(Cat.Cops[0], 3, -30);
        Do("wait 0.02");
        Assert.True(Exists("MissileBomb(Clone)"));
        Assert.True(Exists("HeliMissile(Clone)"));
        Assert.True(Exists("Shot(Clone)"));
    }

    /// <summary>
    /// A dog 2.4 units above the cat and turned 180 degrees points straight at it, so it catches
    /// the cat on the first short wait. Health drops from 1 to 0. The fail panel is still hidden at
    /// 2 seconds and shows by 3.2, with play-again shown and skip hidden.
    /// </summary>
    [Fact]
    public void CaughtWithoutShieldEndsTheGame()
    {
        Play(1);
        Spawn(Cat.Cops[0], 0, 2.4f, 180);
        Do("wait 0.02");
        Assert.Equal(0, AutoMove.health);
        Assert.Equal("0", Cat.Life.text);
        Do("wait 2");
        Assert.False(Cat.Faile.activeSelf);
        Do("wait 1.2");
        Assert.True(Cat.Faile.activeSelf);
        Assert.True(Shown("GameOverCanvas"));
        Assert.True(Cat.playAgain.activeSelf);
        Assert.False(Cat.skip.activeSelf);
    }

    /// <summary>
    /// A shield is picked up first. The same catch then leaves health at 1, untags and disables the
    /// dog, and play goes on. blast == null and dog == null use UnityEngine.Object's equality,
    /// which reports a destroyed object as null.
    /// </summary>
    [Fact]
    public void CaughtWithShieldPutsTheDogToSleep()
    {
        Play(1);
        Spawn(Cat.shields, 0, 0);
        Do("wait 0.02");
        GameObject dog = Spawn(Cat.Cops[0], 0, 2.4f, 180);
        Do("wait 0.02");
        Assert.Equal(1, AutoMove.health);
        Assert.Equal("Untagged", dog.tag);
        Assert.False(dog.GetComponent<Missile>().enabled);
        Do("wait 2.5");
        Assert.True(dog == null);
        Assert.True(GameState.isPlaying());
    }

    /// <summary>
    /// Pickups run here without NoSpawns, so the game's own chest must appear by 3.2 seconds. The
    /// near shield sets the cat's shield scale to 2 while the far one stays untouched. By about 7.8
    /// seconds the shield has shrunk to zero, and a chest lies within 21 units of the far shield's
    /// spot.
    /// </summary>
    [Fact]
    public void PickupsGiveCoinsAndShieldAndKeepComing()
    {
        Play(1);
        Spawn(Cat.chestCartoon, 0, 0);
        Do("wait 0.02");
        Assert.Equal(10, PlayerPrefs.GetInt("coins"));
        Assert.Equal("10", Get<Text>("Coins").text);
        Assert.False(Exists("Chest(Clone)"));
        Spawn(Cat.shields, 0, 0);
        GameObject far = Spawn(Cat.shields, 200, 200);
        Do("wait 0.02");
        Assert.Equal(new Vector3(2, 2, 2), Cat.shield.localScale);
        Do("wait 3.2");
        Assert.True(Exists("Chest(Clone)"));
        Vector3 spot = far.transform.position;
        Do("wait 4.6");
        Assert.Equal(Vector3.zero, Cat.shield.localScale);
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<TimeOut>(), t => t.name == "Chest(Clone)" && Vector3.Distance(t.transform.position, spot) < 21);
    }

    /// <summary>
    /// Spawning is stopped and one chest gives 10 coins. The level is not passed at 39 seconds and
    /// is passed by 44. The pass screen shows the 10 coins, and reachableLevel moves from 1 to 2.
    /// </summary>
    [Fact]
    public void SurvivingTheClockPassesTheLevel()
    {
        Play(1);
        NoSpawns();
        Spawn(Cat.chestCartoon, 0, 0);
        Do("wait 39");
        Assert.False(Cat.Pass.activeSelf);
        Do("wait 5");
        Assert.True(Cat.Pass.activeSelf);
        Assert.True(Shown("GameOverCanvas"));
        Assert.Equal("10", Cat.Coins.transform.GetChild(0).GetComponent<Text>().text);
        Assert.Equal(2, LevelManager.reachableLevel());
    }

    /// <summary>
    /// Level 20 is not won at 29 seconds and is won by 31, shown on GameWonCanvas.
    /// </summary>
    [Fact]
    public void SurvivingLevelTwentyWinsTheGame()
    {
        Play(20);
        NoSpawns();
        Do("wait 29");
        Assert.False(Shown("GameWonCanvas"));
        Do("wait 2");
        Assert.True(Shown("GameWonCanvas"));
    }

    /// <summary>
    /// The player starts endless mode with 100 coins. The score is 3 after 3.1 seconds, and a chest
    /// adds 10, making 13 in scores1 and in Best. Buying a life raises health to 2 and leaves 80
    /// coins.
    /// </summary>
    [Fact]
    public void EndlessScoresBuysLifeAndSavesTheCat()
    {
        PlayerPrefs.SetInt("coins", 100);
        Do("click PlayButton", "click EndlessButton", "click CloseButton");
        NoSpawns();
        Do("wait 3.1");
        Assert.Equal(3, ScoreManager.GetCurrentScore());
        Spawn(Cat.chestCartoon, 0, 0);
        Do("wait 0.02");
        Assert.Equal(13, PlayerPrefs.GetInt("scores1"));
        Assert.Equal("13", Get<Text>("Best").text);
        Do("click GetLife");
        Assert.Equal(2, AutoMove.health);
        Assert.Equal(80, PlayerPrefs.GetInt("coins"));
        // The first dog takes one life and the second the last one. By 3.2 seconds the save-me and
        // best-score panels show. Saving costs 80 - 30 = 50 coins, restores one life and removes
        // every Cop-tagged object.
        Spawn(Cat.Cops[0], 0, 2.4f, 180);
        Do("wait 0.02");
        Spawn(Cat.Cops[0], 0, 2.4f, 180);
        Do("wait 3.2");
        Assert.True(Cat.saveme.activeSelf);
        Assert.True(Cat.bestscore.activeSelf);
        Do("click SaveMe", "click SaveYes");
        Assert.True(GameState.isPlaying());
        Assert.Equal(1, AutoMove.health);
        Assert.Equal(30, PlayerPrefs.GetInt("coins"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("Cop"));
    }

    /// <summary>
    /// Escape toggles the pause canvas and GameState. Help opened from pause turns to page 2
    /// (control2, with dotOn on its dot). Restart shows the intro again, and Home from pause
    /// returns to Home.
    /// </summary>
    [Fact]
    public void PauseResumesRestartsAndGoesHome()
    {
        Play(1);
        Do("key Escape");
        Assert.True(Shown("PauseCanvas"));
        Assert.True(GameState.isPaused());
        Do("key Escape");
        Assert.False(Shown("PauseCanvas"));
        Assert.True(GameState.isPlaying());
        Do("click PauseButton", "click HelpButton", "click HelpPage2");
        Assert.True(Shown("HelpCanvas"));
        Assert.Equal("control2", Get<Image>("HelpPage").sprite.name);
        Assert.Equal("dotOn", Get<Image>("HelpPage2").sprite.name);
        Do("click HelpClose", "click ResumeButton", "wait 0.5");
        Assert.True(GameState.isPlaying());
        Do("click RestartButton");
        Assert.True(Shown("StartingCanvas"));
        Do("click CloseButton", "click PauseButton", "click HomeButton");
        Assert.Equal("Home", Host.scene);
    }

    /// <summary>
    /// The player starts with 60 coins. Passing level 1 at 44 seconds and clicking Next opens Level
    /// 2. There a catch and Skip open the skip dialog, and saying yes leaves 60 - 50 = 10 coins
    /// with both the current and the reachable level at 3. A second skip with only 10 coins shows
    /// InsufficientCanvas, whose Ok leads to LevelSelection.
    /// </summary>
    [Fact]
    public void AfterTheLevelGoOnSkipOrGoBack()
    {
        PlayerPrefs.SetInt("coins", 60);
        Play(1);
        NoSpawns();
        Do("wait 44", "click NextButton");
        Assert.Equal("Level 2", Get<Text>("LevelText").text);
        Do("click CloseButton");
        Spawn(Cat.Cops[0], 0, 2.4f, 180);
        Do("wait 3.2", "click SkipButton");
        Assert.True(Shown("SkipLevelCanvas"));
        Do("click SkipYes");
        Assert.Equal(10, PlayerPrefs.GetInt("coins"));
        Assert.Equal(3, LevelManager.CurruntLevel);
        Assert.Equal(3, LevelManager.reachableLevel());
        Do("click CloseButton", "click SkipYes");
        Assert.True(Shown("InsufficientCanvas"));
        Do("click InsufficientOk");
        Assert.Equal("LevelSelection", Host.scene);
    }

    [Fact]
    public void DogsAndCatSoundWhilePlaying()
    {
        Play(1);
        NoSpawns();
        GameObject dog = Spawn(Cat.Cops[0], 60, 60);
        // The dog's force is turned off so it stays 60 units away and the barking can be timed
        // without a catch.
        dog.GetComponent<ConstantForce2D>().enabled = false;
        Do("wait 0.02");
        Assert.True(Get<AudioSource>("DogSound1").isPlaying);
        Do("wait 4");
        Assert.True(Get<AudioSource>("CatSound1").isPlaying);
        Do("wait 4");
        Assert.True(Get<AudioSource>("DogSound2").isPlaying);
        Get<AudioSource>("DogSound1").Stop();
        // With Sound stored as 1 (off, as in the sound test), a new dog must not start DogSound1.
        PlayerPrefs.SetInt("Sound", 1);
        Spawn(Cat.Cops[0], 60, 60);
        Do("wait 0.02");
        Assert.False(Get<AudioSource>("DogSound1").isPlaying);
    }

    /// <summary>
    /// dataPath points at a fresh temp folder so F8 writes Resources/0.png there. Under the PNG
    /// standard, width and height are big-endian at bytes 16–19 and 20–23. Reading the low two
    /// bytes of each gives 270 × 480, valid while both stay below 65536.
    /// </summary>
    [Fact]
    public void F8WritesTheCameraFrameAsPng()
    {
        Application.dataPath = Path.Combine(Path.GetTempPath(), "catcar-" + Guid.NewGuid());
        Directory.CreateDirectory(Path.Combine(Application.dataPath, "Resources"));
        Play(1);
        Do("key F8");
        byte[] png = File.ReadAllBytes(Path.Combine(Application.dataPath, "Resources", "0.png"));
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Take(4));
        Assert.Equal(270, png[18] * 256 + png[19]);
        Assert.Equal(480, png[22] * 256 + png[23]);
    }

    /// <summary>
    /// Without further spawns, a blast's two particle children move after half a second and a jump,
    /// and the cat rises more than 1.5 units. The orbit camera and the shield's spin also change.
    /// The sparks must face the main camera, play at about 0.5 seconds, stop by 0.9 and be
    /// destroyed with the blast by 5.9.
    /// </summary>
    [Fact]
    public void EffectsMoveStopAndDestroyThemselves()
    {
        Play(1);
        NoSpawns();
        GameObject blast = Spawn(Cat.blast1, 0, 30);
        Transform fire = blast.transform.GetChild(0), sparks = blast.transform.GetChild(1);
        fire.GetComponent<ParticleSystem>().Play();
        sparks.GetComponent<ParticleSystem>().Play();
        Vector3 fireAt = fire.position, sparksAt = sparks.position, orbitAt = GameObject.Find("OrbitCamera").transform.position;
        float spin = Cat.shield.localEulerAngles.z;
        Do("wait 0.5");
        float y = Cat.transform.position.y;
        Do("click JumpButton");
        Assert.True(Cat.transform.position.y > y + 1.5f, "the cat did not jump");
        Assert.NotEqual(fireAt, fire.position);
        Assert.NotEqual(sparksAt, sparks.position);
        Assert.NotEqual(orbitAt, GameObject.Find("OrbitCamera").transform.position);
        Assert.NotEqual(spin, Cat.shield.localEulerAngles.z);
        Vector3 look = sparks.rotation * Vector3.forward, toCamera = (Camera.main.transform.position - sparks.position).normalized;
        Assert.True(Vector3.Dot(look, toCamera) > 0.99f);
        Assert.True(sparks.GetComponent<ParticleSystem>().isPlaying);
        Do("wait 0.4");
        Assert.False(sparks.GetComponent<ParticleSystem>().isPlaying);
        Do("wait 5");
        Assert.True(blast == null);
    }
}
