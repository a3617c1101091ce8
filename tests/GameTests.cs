/*
 * xUnit tests that each build a fresh scene after clearing Engine and zeroing the four saved keys.
 * Each test steps the scene with Engine.Step or Scene.Run and checks object counts by name,
 * health-bar widths, PlayerPrefs values and menu text. Parallel runs are off because Engine, the
 * Instance fields, PlayerPrefs and Constant.Language are shared statics. Several tests step one
 * frame first so every Start has run before they call scripts directly.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    readonly Scene s;
    static int Today => DateTime.Now.Year * 10000 + DateTime.Now.Month * 100 + DateTime.Now.Day;

    public GameTests()
    {
        Engine.Clear();
        // Setting 0 rather than removing the key overrides any value loaded from PlayerPrefs.txt;
        // nothing is written to the file until a script calls Save.
        foreach (string key in new[] { KeySave.OldDay, KeySave.NumDay, KeySave.BestScore, KeySave.Gold })
            PlayerPrefs.SetInt(key, 0);
        s = Scene.Build();
    }

    /// <summary>
    /// Inactive templates share names with their copies but are not counted; destroyed objects
    /// leave Engine.objects at the end of the next Step.
    /// </summary>
    static int Count(string name) => Engine.objects.Count(o => o.name == name && o.activeSelf);
    static float Bar(HealthControl health) => health.HealthBar.localScale.x;
    float EnemyToPlayer => (s.enemy.transform.position - s.player.transform.position).magnitude;

    [Fact]
    public void EffectIsGoneOnceItsTimeHasPassed()
    {
        s.game.AddEF(s.game.efDide, new Vector3(30, 30, 0));
        s.Run(1);
        Assert.Equal(1, Count("efDide"));
        Engine.Step(Scene.Frame);
        Assert.Equal(0, Count("efDide"));
    }

    [Fact]
    public void CameraFollowsThePlayerInsideTheBounds()
    {
        s.player.transform.position = new Vector3(30, 20, 0);
        Engine.Step(Scene.Frame);
        Vector3 cam = s.cam.transform.position;
        Assert.True(cam.x > 0.4f && cam.y > 0.2f && cam.z == -10, cam.ToString());
        s.Run(2);
        Assert.Equal("(12.00, 7.00, -10.00)", s.cam.transform.position.ToString());
    }

    [Fact]
    public void DailyRewardPaysDayOneAndSavesTheStreak()
    {
        Engine.Step(Scene.Frame);
        s.menu.btShowDailyReward.onClick.Invoke();
        // With all keys at 0 only Day1 is offered; claiming it pays 300 gold, saves day 1 and
        // today's date, and hides every day button.
        Assert.Equal(new[] { s.menu.Day1 }, s.Days.Where(b => b.gameObject.activeSelf));
        s.menu.Day1.onClick.Invoke();
        Assert.Equal(300, PlayerPrefs.GetInt(KeySave.Gold, 0));
        Assert.Equal(1, PlayerPrefs.GetInt(KeySave.NumDay, 0));
        Assert.Equal(Today, PlayerPrefs.GetInt(KeySave.OldDay, 0));
        Assert.DoesNotContain(s.Days, b => b.gameObject.activeSelf);
    }

    int ShownDay(int numDay, int oldDay)
    {
        PlayerPrefs.SetInt(KeySave.NumDay, numDay);
        PlayerPrefs.SetInt(KeySave.OldDay, oldDay);
        s.menu.btShowDailyReward.onClick.Invoke();
        s.menu.btCloseDailyReward.onClick.Invoke();
        // Reads each button's own activeSelf, which hiding the panel leaves unchanged; FindIndex's
        // -1 gives 0 when no day is offered.
        return Array.FindIndex(s.Days, b => b.gameObject.activeSelf) + 1;
    }

    [Fact]
    public void DailyRewardFollowsASevenDayCycleOncePerDate()
    {
        Engine.Step(Scene.Frame);
        // Already claimed today gives no day; day 6 claimed yesterday offers day 7, with NumDay
        // unchanged until a click; day 7 claimed yesterday goes back to day 1.
        Assert.Equal(0, ShownDay(3, Today));
        Assert.Equal(7, ShownDay(6, Today - 1));
        Assert.Equal(6, PlayerPrefs.GetInt(KeySave.NumDay, 0));
        Assert.Equal(1, ShownDay(7, Today - 1));
    }

    string BestText(int hits)
    {
        for (int i = 0; i < hits; i++) s.enemy.OneHit();
        s.menu.btShowBest.onClick.Invoke();
        return s.menu.txtBestScore.text;
    }

    [Fact]
    public void BestScoreIsSavedOnlyWhenBeaten()
    {
        Engine.Step(Scene.Frame);
        PlayerPrefs.SetInt(KeySave.BestScore, 3);
        Constant.Language = "en";
        // Each enemy OneHit adds 1 to the score: 2 does not beat the stored 3, so 3 stays, and 2
        // more make 4, which is saved.
        Assert.Equal("Best : 3", BestText(2));
        Assert.Equal("Best : 4", BestText(2));
        Constant.Language = "zh";
        Assert.Equal("最高分 : 4", BestText(0));
    }

    [Fact]
    public void ScreenshotEveryHalfSecondWhileSnapIsOn()
    {
        if (Directory.Exists(s.cmh.folder)) Directory.Delete(s.cmh.folder, true);
        s.Run(1);
        // The expected names are 16 frames apart, which is 0.5 s at 1/32 s a frame.
        Assert.Equal(new[] { "ScreenshotFolder/0015 shot.png", "ScreenshotFolder/0031 shot.png" },
            Directory.GetFiles(s.cmh.folder).OrderBy(f => f));
        s.cmh.snap = false;
        s.Run(1);
        Assert.Equal(2, Directory.GetFiles(s.cmh.folder).Length);
    }

    [Fact]
    public void HeroWeaponHitsTheEnemyWhichDiesAtFiveHits()
    {
        Engine.Step(Scene.Frame);
        s.playerWeaponds.GetChild(0).position = s.enemy.transform.position;
        Engine.Step(Scene.Frame);
        // One hit gives a bar of 4/5 = 0.8 and a score of 1, takes the weapon out of the player's
        // three, and adds one smoke effect.
        Assert.Equal(0.8f, Bar(s.enemy.ScriptsHealth));
        Assert.Equal(1, s.game.Score);
        Assert.Equal(2, s.playerWeaponds.childCount);
        Assert.Equal(1, Count("efSmoke2"));
        // Three more hits leave the bar at 1/5 and the enemy alive; the fifth destroys it at the
        // end of the next frame and leaves one death effect.
        for (int i = 0; i < 3; i++) s.enemy.OneHit();
        Engine.Step(Scene.Frame);
        Assert.Equal(1, Count("Enemy"));
        s.enemy.OneHit();
        Engine.Step(Scene.Frame);
        Assert.Equal(0, Count("Enemy"));
        Assert.Equal(1, Count("efDide"));
    }

    [Fact]
    public void EnemyWeaponHitsThePlayer()
    {
        Engine.Step(Scene.Frame);
        s.enemy.ParentWeaponds.GetChild(0).position = s.player.transform.position;
        Engine.Step(Scene.Frame);
        Assert.Equal(0.8f, Bar(s.player.ScriptsHealth));
        Assert.Equal(2, s.enemy.ParentWeaponds.childCount);
        Assert.Equal(1, Count("efSmoke2"));
    }

    [Fact]
    public void WeaponOffOrOfAnotherTagHitsNothing()
    {
        Engine.Step(Scene.Frame);
        // Puts a spent hero weapon on the enemy and a fresh one on the player, its own side;
        // neither bar moves from 1.
        WeapondsControl spent = Scene.AddWeapond(KeySave.WeapondsHeroes, -6, 0);
        spent.isCollision = false;
        Scene.AddWeapond(KeySave.WeapondsHeroes, 0, 0);
        Engine.Step(Scene.Frame);
        Assert.Equal(1f, Bar(s.enemy.ScriptsHealth));
        Assert.Equal(1f, Bar(s.player.ScriptsHealth));
    }

    [Fact]
    public void EnemyTakesFreeWeaponsIntoACircleUpToTen()
    {
        s.player.transform.position = new Vector3(0, 40, 0);
        s.Run(1);
        Assert.Equal(3, s.enemy.ParentWeaponds.childCount);
        for (int i = 0; i < 3; i++)
        {
            Transform weapond = s.enemy.ParentWeaponds.GetChild(i);
            Assert.Equal(KeySave.WeapondsEnemy, weapond.gameObject.tag);
            Assert.Equal(3.5f, (weapond.position - s.enemy.transform.position).magnitude, 3);
            Assert.Equal(120f * i, weapond.localEulerAngles.z);
        }
        // Three calls at the enemy offer nine more free weapons, 12 in all, yet it ends with 10.
        for (int i = 0; i < 3; i++) s.game.AddWeaponds(s.enemy.transform.position);
        Engine.Step(Scene.Frame);
        Assert.Equal(10, s.enemy.ParentWeaponds.childCount);
        Assert.Equal(2, Count("efSmoke2"));
    }

    [Fact]
    public void EnemyWandersInsideItsAreaWhileThePlayerIsFar()
    {
        // Narrows the area to x -8..2, y -2..2 around the enemy's start (-6, 0), with the player
        // 20 units off; all 600 frames, 18.75 s, are checked.
        s.game.MinPosEnemy.transform.position = new Vector3(-8, -2, 0);
        s.game.MaxPosEnemy.transform.position = new Vector3(2, 2, 0);
        s.player.transform.position = new Vector3(14, 0, 0);
        for (int i = 0; i < 600; i++)
        {
            Engine.Step(Scene.Frame);
            Vector3 p = s.enemy.transform.position;
            Assert.True(p.x >= -8 && p.x <= 2 && p.y >= -2 && p.y <= 2, p.ToString());
        }
    }

    [Fact]
    public void EnemyHeadsForANearPlayerAfterItsTimer()
    {
        // Runs 161 frames, just past 5 s; the next frame must close the distance by 3 × Frame =
        // 0.09375, which is 3 units a second.
        s.Run(5 + Scene.Frame);
        float before = EnemyToPlayer;
        Engine.Step(Scene.Frame);
        Assert.Equal(before - 3 * Scene.Frame, EnemyToPlayer, 3);
    }
}
