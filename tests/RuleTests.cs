/*
 * Exercises the game's rules by seeding PlayerPrefs and static fields on LevelManager, MapManager,
 * CoinManager, ScoreManager and Cat. Each test then drives the game through the GameTest helpers
 * Do, Play and Spawn, and asserts on saved values, label texts, animator triggers and object
 * counts. Many tests set Cat.time to 1e6f before waiting. The endless test later sets it to 0 and
 * then finds more Rigidbody2D objects after a short wait.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules, branches and refusals that the jobs rest on.
public class RuleTests : GameTest
{
    [Fact]
    public void ReachabilityMovesOnlyFromTheFrontierOfItsWorld()
    {
        Assert.Equal(1, LevelManager.reachableLevel());
        // Two upgrades made while CurruntLevel is 1 raise reach only once, to 2, because after the
        // first one level 1 is no longer the frontier.
        LevelManager.Upgrade();
        LevelManager.Upgrade();
        Assert.Equal(2, LevelManager.reachableLevel());
        LevelManager.CurruntLevel = 2;
        LevelManager.Upgrade();
        Assert.Equal(3, LevelManager.reachableLevel());
        // Reach is kept per world, so switching MapManager.index to 1 reads that world's own
        // frontier, which is still 1.
        MapManager.index = 1;
        Assert.Equal(1, LevelManager.reachableLevel());
        // Next from level 20 moves on to the following world: index goes from 1 to 2 and the level
        // resets to 1.
        LevelManager.CurruntLevel = 20;
        LevelManager.Next();
        Assert.Equal(2, MapManager.index);
        Assert.Equal(1, LevelManager.CurruntLevel);
    }

    [Fact]
    public void RatesKeepOnlyImprovementsAndStarsCountTheirGain()
    {
        LevelManager.CurruntLevel = 3;
        PlayerPrefs.SetInt("Level03", 1);
        // The totals fit a level's stars being its rate less one, with unset counting as none.
        // Level 3 goes 1 to 3 to 4 for gains of 2 and then 1. The lower SetRate(2) is ignored.
        // Level 12 goes from unset to 4 for 3 more, so the total is 6.
        LevelManager.SetRate(3);
        LevelManager.SetRate(2);
        Assert.Equal(3, LevelManager.GetRate());
        Assert.Equal(2, PlayerPrefs.GetInt("Collection"));
        LevelManager.SetRate(4);
        Assert.Equal(3, PlayerPrefs.GetInt("Collection"));
        LevelManager.CurruntLevel = 12;
        LevelManager.SetRate(3);
        LevelManager.SetRate(4);
        Assert.Equal(6, PlayerPrefs.GetInt("Collection"));
        // A Level31 entry adds nothing to CollectedStars, which still reports 6.
        PlayerPrefs.SetInt("Level31", 9);
        Assert.Equal(6, LevelManager.CollectedStars());
    }

    [Fact]
    public void SavedLevelStateShowsOnItsButton()
    {
        PlayerPrefs.SetInt("Level03", 3);
        MapManager.allow = true;
        Do("click PlayButton", "click EasyButton");
        // Child 1 of a level button is active for level 3, which has a saved rate, and inactive
        // for level 7, which has none.
        Assert.True(GameObject.Find("LevelButton3").transform.GetChild(1).gameObject.activeSelf);
        Assert.False(GameObject.Find("LevelButton7").transform.GetChild(1).gameObject.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Level07"));
        // With MapManager.allow set, the unrated level 7 still opens: it loads the scene Level1
        // and the label carries the number.
        Do("click LevelButton7");
        Assert.Equal("Level1", Host.scene);
        Assert.Equal("Level 7", Get<Text>("LevelText").text);
    }

    [Fact]
    public void CoinsAreRefusedBeyondWhatIsSaved()
    {
        // With no saved coins, even one coin is refused and the CoinBox animator gets the Active
        // trigger.
        Assert.False(CoinManager.GrabCoins(1));
        Assert.Equal("Active", Get<Animator>("CoinBox").lastTrigger);
        CoinManager.AddCoins(40);
        Assert.Equal("40", Get<Text>("Coins").text);
        // Taking exactly the whole balance succeeds and leaves 0, which the label shows.
        Assert.True(CoinManager.GrabCoins(40));
        Assert.Equal(0, CoinManager.GetCoins());
        Assert.Equal("0", Get<Text>("Coins").text);
    }

    [Fact]
    public void WorldOpensByStarsOrTheAllowFlag()
    {
        // Rate 4 on keys Level01 to Level05 is enough for World2, which sets index 1. World3 stays
        // refused until allow is set, and opening worlds spends no coins.
        for (int level = 1; level <= 5; level++) PlayerPrefs.SetInt("Level0" + level, 4);
        Do("click PlayButton", "click EasyButton", "click World2");
        Assert.Equal(1, MapManager.index);
        Do("click World3");
        Assert.Equal(1, MapManager.index);
        MapManager.allow = true;
        Do("click World3");
        Assert.Equal(2, MapManager.index);
        Assert.Equal(0, PlayerPrefs.GetInt("coins"));
    }

    [Fact]
    public void ClockCountsDownToZeroAndStopsThere()
    {
        Play(9);
        Cat.time = 1e6f;
        // Level 9 starts its countdown at 00:29. Waiting 32 seconds runs past zero, and the clock
        // holds at 00:00.
        Assert.Equal("00:29", Get<Text>("Clock").text);
        Do("wait 32");
        Assert.Equal("00:00", Get<Text>("Clock").text);
    }

    [Fact]
    public void EndlessClockCountsUpAndTheLevelStopsAtTheLast()
    {
        Do("click PlayButton", "click EndlessButton");
        Assert.Equal("00:00", Get<Text>("Clock").text);
        Do("click CloseButton");
        Cat.time = 1e6f;
        Cat.HashShield = 1e6f;
        LevelManager.CurruntLevel = 19;
        Do("wait 61.5");
        // From 00:00 the endless clock counts up: 61.5 s reads 01:01. In the same time the level
        // goes from 19 to 20 and no further.
        Assert.Equal("01:01", Get<Text>("Clock").text);
        Assert.Equal(20, LevelManager.CurruntLevel);
        int bodies = Object.FindObjectsOfType<Rigidbody2D>().Length;
        Cat.time = 0;
        Do("wait 0.02");
        Assert.True(Object.FindObjectsOfType<Rigidbody2D>().Length > bodies);
    }

    // Each kin of the homing dogs turns toward the cat the shorter way round, either side.
    [Theory]
    [InlineData(1)]
    [InlineData(-1)]
    public void HomingTurnsTheShorterWay(int side)
    {
        Play(1);
        Cat.time = 1e6f;
        GameObject tanker = Cat.Cops[1], heli = Cat.Cops[2];
        GameObject[] kin = { tanker, heli, Cat.Cops[3], tanker.GetComponent<Tanker>().MissileBomb, heli.GetComponent<Helicopter>().Missile, heli.GetComponent<NearMe>().shoot1 };
        // The spawn point lies 20 units from the origin opposite the angle target. Facing -170
        // while aiming at 170 makes the short way 20 degrees across 180 rather than 340. For side
        // 1 that turn lowers z.
        float heading = -170 * side, target = 170 * side;
        foreach (GameObject prefab in kin)
        {
            float r = target * Mathf.Deg2Rad;
            GameObject g = Spawn(prefab, -20 * Mathf.Cos(r), -20 * Mathf.Sin(r), heading - 90);
            Do("wait 0.02");
            // eulerAngles.z lies in [0, 360), so the start angle is mapped the same way. For side
            // 1, -260 becomes 100, and for side -1, 440 becomes 80.
            float turned = g.transform.eulerAngles.z - (heading - 90 + 360) % 360;
            Assert.True(turned * side < 0 && turned * side > -5, prefab.name + " turned " + turned);
            // Each spawn is destroyed and a step waited, so the next kin is checked alone.
            Object.Destroy(g);
            Do("wait 0.02");
        }
    }

    [Fact]
    public void TankerAndHelicopterFireAgainAfterAPause()
    {
        Play(1);
        Cat.time = 1e6f;
        // Disabled forces keep both shooters in place while only projectiles fired after the
        // recorded sets count as new.
        Spawn(Cat.Cops[1], 100, 100).GetComponent<ConstantForce2D>().enabled = false;
        Spawn(Cat.Cops[2], 100, -100).GetComponent<ConstantForce2D>().enabled = false;
        Do("wait 0.02", "key Escape", "wait 1", "key Escape");
        Missile2[] bombs = Object.FindObjectsOfType<Missile2>();
        MissileFollow[] missiles = Object.FindObjectsOfType<MissileFollow>();
        Do("wait 5.2");
        Assert.Contains(Object.FindObjectsOfType<Missile2>(), b => !bombs.Contains(b));
        Assert.Contains(Object.FindObjectsOfType<MissileFollow>(), m => !missiles.Contains(m));
    }

    [Fact]
    public void BombsTurnFasterOnLevelsSevenAndEight()
    {
        Play(7);
        Cat.time = 1e6f;
        GameObject bomb = Spawn(Cat.Cops[1].GetComponent<Tanker>().MissileBomb, 0, -20, 180);
        Do("wait 0.02");
        Assert.Equal(750, bomb.GetComponent<ConstantForce2D>().relativeForce.y);
        // On level 7 a bomb's force is 750, and in one 0.02 s step it turns 3 degrees, checked to
        // two decimal places.
        Assert.Equal(3, Mathf.Abs(bomb.transform.eulerAngles.z - 180), 2);
    }

    [Fact]
    public void CarsShowTheirNamesAndUnlockByPrice()
    {
        Do("click StoreButton", "click Car8");
        CarHolder[] cars = Object.FindObjectsOfType<CarHolder>();
        Assert.Equal(1200, cars[8].cost);
        Assert.True(cars[8].lock1.activeSelf);
        Assert.False(cars[0].lock1.activeSelf);
        Assert.Equal("NinjaRocker", Get<Text>("CarName").text);
        Assert.Equal("104Km/H", Get<Text>("CarSpeed").text);
        Assert.Equal("High", Get<Text>("CarControl").text);
        // A car whose index is 15 shows --- as its name.
        cars[3].index = 15;
        Do("click Car3");
        Assert.Equal("---", Get<Text>("CarName").text);
    }

    [Fact]
    public void BestScoreRisesOnlyWhenBeaten()
    {
        PlayerPrefs.SetInt("scores1", 5);
        Play(1);
        ScoreManager.AddScores(1);
        // A score of 1 doesn't beat the saved 5. After another 10 the total of 11 beats it, is
        // saved under scores1 and is shown as the best.
        Assert.Equal("5", Get<Text>("Best").text);
        Assert.Equal(5, PlayerPrefs.GetInt("scores1"));
        ScoreManager.AddScores(10);
        Assert.Equal(11, PlayerPrefs.GetInt("scores1"));
        Assert.Equal("11", Get<Text>("Best").text);
        Assert.Equal("1", Get<Text>("Chests").text);
        Assert.Equal("Active", Get<Animator>("Progress").lastTrigger);
    }
}
