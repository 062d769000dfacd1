/*
 * Checks the rules the jobs rest on by placing insects straight from the spawners' prefab lists,
 * then tapping them or moving them to the bottom edge. The rules are: points and death-effect turn
 * per tag, achievement thresholds, which insects cost a life, ignored input while paused or at
 * game over, a single connection check, the top spawner's speed carry-over, and how lone insects,
 * riders and groups move and leave.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests : Session
{
    [Fact]
    public void EachTagScoresItsPointsAndTurnsItsDeathEffect()
    {
        ToRound();
        // Columns: prefab, tag of the tapped insect inside it, points, and z rotation of the
        // dieAnt effect (0 for top, 90 for left, -90 for right, 180 for bottom). The enemy and
        // moscas riders score 0 and leave no effect.
        var cases = new (string prefab, string tag, int points, float turn)[] {
            ("Ant1", "Ant1", 1, 0), ("Ant2", "Ant2", 5, 0), ("Ant3", "Ant3", 10, 0),
            ("LeftGroup1", "Ant1Left", 1, 90), ("LeftGroup1", "Ant2Left", 5, 90), ("LeftGroup2", "Ant3Left", 10, 90),
            ("RightGroup1", "Ant1Right", 1, -90), ("RightGroup1", "Ant2Right", 5, -90), ("RightGroup2", "Ant3Right", 10, -90),
            ("Ant1B", "Ant1B", 1, 180), ("Ant2B", "Ant2B", 5, 180), ("Ant3B", "Ant3B", 10, 180),
            ("AntWithBee", "enemy", 0, 0), ("AntWithFly", "moscas", 0, 0) };
        foreach (var c in cases)
        {
            // Both counts are taken before each tap, so every case is judged only by its own
            // difference.
            int before = gameManager.scoreValue, effects = EngineHost.SceneObjects.Count(g => g.tag == "dieAnt");
            GameObject insect = Tagged(Spawn(c.prefab, 0, 0), c.tag);
            Tap(insect);
            Assert.Equal(c.points, gameManager.scoreValue - before);
            GameObject[] dead = EngineHost.SceneObjects.Where(g => g.tag == "dieAnt").ToArray();
            Assert.Equal(c.points == 0 ? effects : effects + 1, dead.Length);
            if (c.points > 0) Assert.Equal(c.turn, dead.Last().transform.rotation.eulerAngles.z);
            // Removes the whole group, or the lone insect, so nothing from one case is still in
            // the scene for the next.
            UnityEngine.Object.Destroy(insect.transform.parent?.gameObject ?? insect);
            Run("wait 0.02");
        }
        int score = gameManager.scoreValue;
        // A tap half-way across and an eighth of the way up the 480 x 800 screen, with every
        // spawned insect removed, must leave the score unchanged.
        Run("tap 240 100");
        Assert.Equal(score, gameManager.scoreValue);
    }

    [Fact]
    public void AchievementsUnlockAsTheScorePassesEachThreshold()
    {
        ToRound();
        // Each score is set 5 below its threshold, so Ant3's 10 points cross it: for example 495
        // becomes 505, passing 500.
        var unlocks = new Dictionary<int, string> { [500] = "SKILLED", [1000] = "PROFICIENT", [1500] = "ADVANCED", [2000] = "EXPERT", [2500] = "MASTER" };
        foreach (var unlock in unlocks)
        {
            gameManager.scoreValue = unlock.Key - 5;
            Tap(Spawn("Ant3", 0, 0));
            Assert.Equal(1, Logged("Achievement ACHIEVEMENT_" + unlock.Value + "_ID: True"));
        }
        // 600 plus 1 crosses no new threshold, so the count stays at 5 and no achievement is
        // reported twice.
        gameManager.scoreValue = 600;
        Tap(Spawn("Ant1", 0, 0));
        Assert.Equal(5, EngineHost.log.Count(l => l.StartsWith("Achievement ")));
    }

    [Fact]
    public void OnlyPlainLeftAndRightAntsCostALife()
    {
        ToRound();
        // Top ants and side ants cost one life each, while bottom-up ants and the bee rider cost
        // none. Every one of them is still removed at the edge.
        var costs = new (string prefab, string tag, int cost)[] {
            ("Ant3", "Ant3", 1), ("LeftGroup2", "Ant3Left", 1), ("RightGroup2", "Ant3Right", 1),
            ("Ant1B", "Ant1B", 0), ("Ant3B", "Ant3B", 0), ("AntWithBee", "enemy", 0) };
        foreach (var c in costs)
        {
            // Resetting to 3 for each case matters, because the three costing cases together would
            // otherwise use up all lives and end the round.
            lowerScreenCollder.health = 3;
            GameObject root = Spawn(c.prefab, 0, 0), insect = Tagged(root, c.tag);
            // Only the tagged insect is moved to the edge; a group's other members stay where they
            // were.
            insect.transform.position = new Vector3(0, -4.9f, 0);
            Run("wait 0.05");
            Assert.Equal(3 - c.cost, lowerScreenCollder.health);
            Assert.True(insect == null);
            UnityEngine.Object.Destroy(root);
        }
    }

    [Fact]
    public void TapsDoNothingWhilePaused()
    {
        ToRound();
        GameObject ant = Spawn("Ant1", 0, 0);
        Run("press Pause");
        // While paused, a tap neither scores nor deactivates the ant.
        Tap(ant);
        Assert.Equal(0, gameManager.scoreValue);
        Assert.True(ant.activeSelf);
    }

    [Fact]
    public void BackKeyDoesNothingOnTheGameOverPanel()
    {
        ToRound();
        LoseAllLives();
        // Even after 0.5 seconds, back on the game-over panel keeps level 1 and the panel.
        Run("back", "wait 0.5");
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotNull(Find("GameOver"));
    }

    [Fact]
    public void RepeatedPlayPressesStartOneConnectionCheck()
    {
        // Three presses one second apart fit inside one 3.1-second check. The WWW stub logs one
        // "request " line per connection, so a count of 1 proves the later presses started
        // nothing, and none of them loads the round.
        Run("press Play", "wait 1", "press Play", "wait 1", "press Play", "wait 1.1");
        Assert.Equal(1, EngineHost.log.Count(l => l.StartsWith("request ")));
        Assert.Null(Find("GoogleWait"));
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void TopAntSpeedCarriesOverOnlyAboveTwo()
    {
        // Speed a top spawn takes when nothing is carried over.
        var prefabSpeed = new Dictionary<string, float> { ["Ant1"] = 1.5f, ["Ant2"] = 1.8f, ["Ant3"] = 2.1f, ["AntWithBee"] = 1.5f, ["AntWithFly"] = 1.5f };
        ToRound();
        lowerScreenCollder.health = 99; // so that the round runs on
        GameObject last = null;
        float carried = 1.5f;
        int carriedOver = 0;
        for (int frame = 0; frame < 60 * 40 && carriedOver < 3; frame++)
        {
            Run("wait 0.0167");
            // antSpawner.go holds the latest spawn. Checking it by reference sees each spawn once,
            // and objects without antSpeed are skipped.
            if (antSpawner.go == null || ReferenceEquals(antSpawner.go, last)) continue;
            last = antSpawner.go;
            antSpeed speed = last.GetComponent<antSpeed>();
            if (speed == null) continue;
            string name = last.name.Replace("(Clone)", "");
            // Rule under test: if the previous spawn's speed plus 0.05 exceeds 2, the new spawn
            // takes that value, otherwise its prefab speed. For example, after 2.1 the next is
            // 2.15, but after 1.5 the value 1.55 does not exceed 2, so the prefab speed applies.
            float expected = carried + 0.05f > 2 ? carried + 0.05f : prefabSpeed[name];
            Assert.Equal(expected, speed.speed, 3);
            if (expected != prefabSpeed[name]) carriedOver++;
            carried = speed.speed;
        }
        Assert.Equal(3, carriedOver);
    }

    [Fact]
    public void LoneInsectsLeaveRidersFallAndGroupsGo()
    {
        ToRound();
        lowerScreenCollder.health = 99; // so that the round runs on
        // The bee is lone; LeftGroup2 is tapped; RightGroup2 starts high at y = 10 so that it
        // leaves late.
        GameObject bee = Spawn("Bee", -2, 4), group = Spawn("LeftGroup2", 0, 2), lateGroup = Spawn("RightGroup2", 0, 10);
        GameObject withFly = Spawn("AntWithFly", 2, 3), fly = Tagged(withFly, "moscas");
        // Tapping one member removes the whole group.
        Tap(Tagged(group, "Ant3Left"));
        Assert.True(group == null);
        Tagged(withFly, "Ant1").transform.position = new Vector3(2, -4.9f, 0);
        Run("wait 0.05");
        // The gap after 0.05 seconds is the baseline. Half a second later the fly must have
        // dropped a further 1.5 units relative to its root, which is 3 units per second, checked
        // to one decimal.
        float fell = fly.transform.position.y - withFly.transform.position.y;
        Run("wait 0.5");
        Assert.Equal(-1.5, fly.transform.position.y - withFly.transform.position.y - fell, 1);
        // About five seconds after it was spawned, the lone bee is gone.
        Run("wait 4.5");
        Assert.True(bee == null);
        // About 17.55 seconds in, the late group is still present; by 18.05 seconds it has gone.
        Run("wait 12.5");
        Assert.False(lateGroup == null);
        Run("wait 0.5");
        Assert.True(lateGroup == null);
    }
}
