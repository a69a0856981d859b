/*
 * xUnit tests that build a new Game for every test, since xUnit makes one class instance per test,
 * and drive it through Game.Run and Game.Play. They check positions, angles, words, targets and
 * attack counts. Engine, Input and Time are static and shared, so test parallelization is turned
 * off.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    Game game = new Game();

    /// <summary>
    /// Counts the WordAttack components on active objects in the scene.
    /// </summary>
    static int Attacks() => UnityEngine.Object.FindObjectsOfType<WordAttack>().Length;

    /// <summary>
    /// Moves enemy i's root onto the x axis and sets its seek velocity to zero, so seeking cannot
    /// carry it toward the player.
    /// </summary>
    void Enemy(int i, float x)
    {
        Transform enemy = game.enemies[i].transform.parent;
        enemy.position = new Vector3(x, 0, 0);
        enemy.GetComponent<AISeek>().velocity = 0;
    }

    [Fact]
    public void EnemyPatrolsInTurnThenSeeksTheNearPlayerAndFacesItsTarget()
    {
        Transform enemy = game.enemies[1].transform.parent;
        string Run(int frames)
        {
            Game.Run(frames);
            return $"{enemy.position} {enemy.eulerAngles.y:F0}";
        }
        // The enemy patrols from (0, 0, 8) toward (4, 0, 8) at velocity 1. Yaw 90 faces +x, and
        // 270 faces back after the turn.
        Assert.Equal("(2.0, 0.0, 8.0) 90", Run(41));
        Assert.Equal("(3.0, 0.0, 8.0) 270", Run(60));
        // The player is now 3 units from the enemy, inside the distanceBeforeSeek of 4, so the
        // enemy seeks and turns to face -z (yaw 180).
        game.player.transform.position = new Vector3(3, 0, 5);
        Assert.Equal("(3.0, 0.0, 7.9) 180", Run(2));
        LookTowardsComponent look = enemy.GetComponent<LookTowardsComponent>();
        look.lerp = look.lockX = true;
        look.lerpSpeed = 9;
        Assert.Equal("(3.0, 0.0, 7.8) 180", Run(1));
    }

    [Fact]
    public void CameraFollowsThePlayer()
    {
        Game.Play("right");
        // After "right", the player is at (1.5, 0, 0) from ten frames at speed 3. The camera is
        // that position plus (0, 4, -3.5), pitched 42 degrees.
        Assert.Equal("(1.5, 4.0, -3.5) 42", $"{game.camera.transform.position} {game.camera.transform.eulerAngles.x}");
    }

    [Fact]
    public void EnemyShowsTheWordItIsGiven()
    {
        // One frame lets the Start methods run before the word is read.
        Game.Run(1);
        HardCodedWord word = game.enemies[0].GetComponent<WordComponent>().word;
        Assert.True(Enum.IsDefined(word));
        Assert.Equal(word.ToString(), game.enemies[0].displayText.GetComponent<TextMesh>().text);
    }

    [Fact]
    public void WordsRhymeOnlyInTheirPairs()
    {
        // Rhymes are listed as ordered pairs, so each rhyme must hold in both directions and a
        // word never rhymes with itself.
        string[] rhymes = { "BadSad", "SadBad", "FeeKnee", "KneeFee", "HateLate", "LateHate" };
        WordComponent word = new GameObject("Word").AddComponent<WordComponent>();
        foreach (HardCodedWord a in Enum.GetValues<HardCodedWord>())
            foreach (HardCodedWord b in Enum.GetValues<HardCodedWord>())
            {
                word.word = a;
                Assert.Equal(rhymes.Contains($"{a}{b}"), word.IsRhyme(b));
            }
    }

    [Fact]
    public void HealthStopsAtMaxAndDiesAtZero()
    {
        HealthComponent health = new GameObject("Health").AddComponent<HealthComponent>();
        health.SetMax(10);
        health.SetCurrent(8);
        // 8 out of a maximum of 10 gives 0.8.
        Assert.Equal(0.8f, health.GetFraction());
        health.Increase(5);
        health.SetMax(20, true);
        health.SetMax(40);
        // A fraction of 0.5 of 40 means the current value is 20. The later 19 and 1 points of
        // damage bring it to exactly zero.
        Assert.Equal(0.5f, health.GetFraction());
        health.Decrease(19);
        Assert.False(health.IsDead());
        health.Decrease(1);
        Assert.True(health.IsDead());
    }

    [Fact]
    public void RingShowsAndTargetsTheEnemyWordsInsideIt()
    {
        WordEnemy enemy = game.enemies[0];
        // At x 2, the word's centre is 2 from the ring's centre at the origin. That is below 3 +
        // 0.5, so it enters the ring.
        Enemy(0, 2);
        Game.Run(1);
        Assert.True(enemy.displayText.activeSelf);
        Assert.Equal(new[] { enemy.gameObject }, game.wordManager.targetList);
        Enemy(0, 9);
        // An untagged collider at the origin overlaps the ring; it must not become a target or
        // keep the enemy's word shown.
        new GameObject("Stone").AddComponent<SphereCollider>();
        Game.Run(1);
        Assert.False(enemy.displayText.activeSelf);
        Assert.Empty(game.wordManager.targetList);
    }

    [Fact]
    public void ArrowsWalkAndFaceThePlayer()
    {
        string Play(string line)
        {
            Game.Play(line);
            return $"{game.player.transform.position} {game.player.state} {game.player.transform.eulerAngles.y}";
        }
        // Ten frames at speed 3 move 1.5. LookRotation of (-1, 0, 0) gives atan2(-1, 0) = -90
        // degrees, which wraps to 270.
        Assert.Equal("(-1.5, 0.0, 0.0) Walking 270", Play("left"));
        Assert.Equal("(-1.5, 0.0, 1.5) Walking 0", Play("up"));
        // An empty line holds no arrows, so the state goes back to Idle and the last facing stays.
        Assert.EndsWith("Idle 0", Play(""));
    }

    [Fact]
    public void TypingShowsTheInputFieldAndEnterOnNothingLaunchesNothing()
    {
        Enemy(0, 2);
        // An enemy inside the ring, but nothing typed, so pressing enter must launch no attack.
        Game.Play("enter");
        Assert.Equal(0, Attacks());
        Game.Play("ab");
        Assert.Equal("ab True", $"{game.inputField.text} {game.inputField.gameObject.activeSelf}");
        Game.Play("left");
        Assert.False(game.inputField.gameObject.activeSelf);
    }

    [Fact]
    public void WordDestroysOnlyTheEnemiesItRhymesWith()
    {
        Game.Run(1);
        WordEnemy sad = game.enemies[0], fee = game.enemies[2];
        sad.GetComponent<WordComponent>().word = HardCodedWord.Sad;
        fee.GetComponent<WordComponent>().word = HardCodedWord.Fee;
        Enemy(0, 3);
        Enemy(2, -3);
        // "bad" rhymes with Sad but not Fee, and "xyz" rhymes with neither. Each enter still
        // launches one attack per target, and 40 frames, two seconds, let each attack land.
        foreach (string word in new[] { "bad", "xyz" })
        {
            Game.Play(word);
            Game.Play("enter");
            Assert.Equal(game.wordManager.targetList.Count, Attacks());
            Game.Run(40);
        }
        // The == overloaded in Object makes the destroyed enemy equal to null.
        Assert.True(sad == null && fee != null);
        Assert.Equal(new[] { fee.gameObject }, game.wordManager.targetList);
        Assert.Equal(0, Attacks());
    }
}
