/*
 * Drives the example's scenes through the stub engine, one frame per Press, with every frame
 * adding 0.02 to Time.time. The constructor loads the level, runs the frame that builds it, keeps
 * the player's movement script, and only then points the console at a StringWriter, so the log
 * holds just what Debug.Log writes during the test. Each test sets positions, tags or held keys,
 * runs frames and checks velocities, positions, forces, scene names or the logged text.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// plays the example's scenes; the engine's state is static, so the tests run one at a time in one class
public class GameTests
{
    StringWriter log = new StringWriter();
    Player_Movement player;

    // each test starts in a fresh level
    public GameTests()
    {
        SceneManager.scenes = Scenes.all;
        SceneManager.LoadScene(1);
        // LoadScene only marks the scene as pending, so this frame is what builds the level;
        // without it Find would search the previous scene's objects.
        Press("");
        player = Find<Player_Movement>();
        Console.SetOut(log);
    }

    static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    static void Press(string keys, int frames = 1)
    {
        // An empty string splits into one empty key, so Press("") holds no named key.
        Input.keys = new(keys.Split(' '));
        Engine.Run(frames);
    }

    [Fact]
    public void MenuStartsTheLevelOrQuits()
    {
        SceneManager.LoadScene(0);
        Press("");
        var menu = Find<mainMenu>();
        menu.GamingTime();
        Press("");
        Assert.Equal("Level", SceneManager.GetActiveScene().name);
        menu.GameEnd();
        Assert.True(Application.quit);
    }

    [Fact]
    public void PlayerIsPushedByKeysAndJumpsOnlyFromABlock()
    {
        Press("w d");
        // The y part is 0 because Physics first lowers it by 9.81 × 0.02 = 0.1962, then the solid
        // Ground box, whose top is at y 0, lifts the player back and clamps the negative speed to
        // 0.
        Assert.Equal(new Vector3(2, 0, 2), player.rb.velocity);
        Press("a s");
        Assert.Equal(new Vector3(0, 0, 0), player.rb.velocity);
        Press("space");
        var rising = player.rb.velocity.y;
        Assert.True(rising > 5);
        Press("space");
        // After one frame at more than 5 upward the player is above Ground's top, so no box holds
        // it and the test expects gravity's 0.1962 loss to show.
        Assert.True(player.rb.velocity.y < rising);
        Assert.Equal(50, player.forwardForce);
    }

    [Theory]
    [InlineData(10, "", 30)]
    [InlineData(0, "r", 2)]
    public void FallingOrRLogsGameOverOnceAndRestartsTheLevelASecondLater(float x, string keys, int frames)
    {
        var manager = Find<GameManager>();
        // At x 10 the player is past Ground's half-width of 5 and falls with nothing under it,
        // while the theory's second case stays on Ground and presses r instead.
        player.rb.position = new Vector3(x, 0, 0);
        Press(keys, frames);
        Assert.Same(manager, Find<GameManager>());
        // Sixty frames of 0.02 are 1.2 seconds, enough to pass a delay of one second.
        Press("", 60);
        Assert.NotSame(manager, Find<GameManager>());
        Assert.Equal("Level", SceneManager.GetActiveScene().name);
        Assert.Equal("Game Over" + Environment.NewLine, log.ToString());
    }

    [Fact]
    public void EscapeLoadsTheMenuAndTheFrameRateIsSet()
    {
        // Two frames are needed because a scene load requested in one frame only takes effect at
        // the start of the next.
        Press("escape", 2);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.Equal(300, Application.targetFrameRate);
    }

    [Fact]
    public void CameraFollowsThePlayerAndZoomsOut()
    {
        var camera = Find<Camera_Follow>();
        player.rb.position = new Vector3(3, 0, 4);
        Press("");
        Assert.Equal(new Vector3(3, 20, -6), camera.transform.position);
        // 63.435 degrees is the angle whose tangent is 20 / 10, the drop over the horizontal gap
        // from (3, 20, -6) down to the player at (3, 0, 4).
        Assert.Equal(63.435, camera.transform.eulerAngles.x, 3);
        Press("c");
        Assert.Equal(new Vector3(3, 40, -16), camera.transform.position);
    }

    [Fact]
    public void RampSpeedsUpOnlyThePlayer()
    {
        player.gameObject.tag = "Untagged";
        player.rb.position = new Vector3(0, 0, 10);
        Press("");
        Assert.Equal(100, player.forwardForce);
        player.gameObject.tag = "Player";
        Press("");
        Assert.Equal(350, player.forwardForce);
        // The ramp spans x from -2 to 2 around its centre, so x 3 takes the player off it.
        player.rb.position = new Vector3(3, 0, 0);
        Press("");
        Assert.Equal(100, player.sidewaysForce);
    }

    [Fact]
    public void SawEndsTheGameOnlyForThePlayer()
    {
        var saw = Find<killed_by_object>();
        var source = saw.GetComponent<AudioSource>();
        player.gameObject.tag = "Untagged";
        player.rb.position = saw.transform.position;
        Press("");
        Assert.False(source.isPlaying);
        // Leaving the saw for a frame clears the pair from the engine's touching set, so the next
        // contact is an enter again rather than a stay.
        player.rb.position = new Vector3(3, 0, 0);
        Press("");
        player.gameObject.tag = "Player";
        player.rb.position = saw.transform.position;
        Press("");
        Assert.True(source.isPlaying);
        Assert.Contains("Game Over", log.ToString());
    }

    [Fact]
    public void BarAndSawTurnAtTheirBoundariesAndSpinningBarTurns()
    {
        var bar = new GameObject("Wall").AddComponent<movingBar_Movement>();
        var saw = new GameObject("Saw").AddComponent<saw_spin_move>();
        bar.transform.position = saw.transform.position = new Vector3(0, 0, 1);
        bar.boundariesLeft = saw.boundariesLeft = 0;
        bar.boundariesRight = saw.boundariesRight = 1;
        bar.movementSpeed = saw.movementSpeed = 50;
        foreach (var z in new[] { 0.3f, -0.4f, 0.3f })
        {
            Press("");
            Assert.Equal(z, bar.transform.position.z, 3);
            Assert.Equal(z, saw.transform.position.z, 3);
        }
        Assert.Equal(35, bar.movementSpeed);
        Assert.Equal(-40, saw.transform.eulerAngles.x, 3);
        Assert.Equal(3.6f, Find<spinningBar_Movement>().transform.eulerAngles.y, 3);
    }
}
