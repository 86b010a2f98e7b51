using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// the engine's state is static, as Unity's is: these tests run one at a time in one class
public class GameTests
{
    string loaded;
    StringWriter log = new StringWriter();

    // each test starts in a fresh level, with the build's two scenes recording their loads
    public GameTests()
    {
        SceneManager.scenes = new() { ("Menu", () => loaded = "Menu"), ("Level", () => loaded = "Level") };
        SceneManager.LoadScene(1);
        Engine.Run(1);
        loaded = null;
        Application.targetFrameRate = 0;
        Console.SetOut(log);
    }

    static void Press(string keys, int frames = 1)
    {
        Input.keys = new HashSet<string>(keys.Split(' '));
        Engine.Run(frames);
    }

    static T Add<T>(string name, float x, float y, float z) where T : Component, new()
    {
        var gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, z);
        return gameObject.AddComponent<T>();
    }

    static Player_Movement Player(float x, float y, float z)
    {
        var player = Add<Player_Movement>("Player", x, y, z);
        player.gameObject.tag = "Player";
        player.gameObject.AddComponent<Collider>();
        player.rb = player.gameObject.AddComponent<Rigidbody>();
        return player;
    }

    [Fact]
    public void MenuStartsTheLevelOrQuits()
    {
        var menu = Add<mainMenu>("Menu", 0, 0, 0);
        menu.GamingTime();
        Press("");
        Assert.Equal("Level", loaded);
        menu.GameEnd();
        Assert.True(Application.quit);
    }

    [Fact]
    public void PlayerIsPushedByKeysAndJumpsOnlyFromABlock()
    {
        Add<Collider>("Ground", 0, -0.5f, 0).size = new Vector3(10, 1, 10);
        var player = Player(0, 0, 0);
        Press("w d");
        Assert.Equal(2, player.rb.velocity.x, 3);
        Assert.Equal(2, player.rb.velocity.z, 3);
        Press("a s");
        Assert.Equal(0, player.rb.velocity.x, 3);
        Assert.Equal(0, player.rb.velocity.z, 3);
        Press("space");
        Assert.True(player.falling);
        var rising = player.rb.velocity.y;
        Assert.True(rising > 5);
        Press("space");
        Assert.True(player.rb.velocity.y < rising);
        Assert.Equal(50, player.forwardForce);
    }

    [Theory]
    [InlineData("", 30)]
    [InlineData("r", 2)]
    public void FallingOrRLogsGameOverOnceAndReloadsTheLevelASecondLater(string keys, int frames)
    {
        Player(0, 0, 0);
        Add<GameManager>("GameManager", 0, 0, 0);
        Press(keys, frames);
        Assert.Equal(300, Application.targetFrameRate);
        Assert.Null(loaded);
        Press("", 60);
        Assert.Equal("Level", loaded);
        Assert.Equal("Game Over" + Environment.NewLine, log.ToString());
    }

    [Fact]
    public void EscapeLoadsTheMenu()
    {
        Add<GameManager>("GameManager", 0, 0, 0);
        Press("escape", 2);
        Assert.Equal("Menu", loaded);
    }

    [Fact]
    public void CameraFollowsThePlayerAndZoomsOut()
    {
        var camera = Add<Camera_Follow>("Camera", 0, 0, 0);
        camera.player = new GameObject("Player").transform;
        camera.player.position = new Vector3(3, 0, 4);
        Press("");
        Assert.Equal(new Vector3(3, 20, -6), camera.transform.position);
        Assert.Equal(63.435, camera.transform.eulerAngles.x, 3);
        Press("c");
        Assert.Equal(new Vector3(3, 40, -16), camera.transform.position);
    }

    [Fact]
    public void RampSpeedsUpOnlyThePlayer()
    {
        Add<Collider>("Ground", 0, -0.5f, 0).size = new Vector3(10, 1, 10);
        var ramp = Add<Collider>("Ramp", 0, 0, 0);
        ramp.isTrigger = true;
        var boost = ramp.gameObject.AddComponent<player_speedboost>();
        boost.player = Player(0, 0, 0);
        boost.player.gameObject.tag = "Untagged";
        Press("");
        Assert.Equal(100, boost.player.forwardForce);
        boost.player.gameObject.tag = "Player";
        Press("");
        Assert.Equal(350, boost.player.forwardForce);
        boost.player.rb.position = new Vector3(3, 0, 0);
        Press("");
        Assert.Equal(100, boost.player.sidewaysForce);
    }

    [Fact]
    public void DeadlyObjectEndsTheGameOnlyForThePlayer()
    {
        var source = Add<AudioSource>("Saw", 0, 0, 0);
        source.gameObject.AddComponent<Collider>().isTrigger = true;
        source.gameObject.AddComponent<killed_by_object>();
        Add<GameManager>("GameManager", 0, 0, 0);
        var player = Player(0, 0, 0);
        player.gameObject.tag = "Untagged";
        Press("");
        Assert.False(source.isPlaying);
        player.rb.position = new Vector3(3, 0, 0);
        Press("");
        player.gameObject.tag = "Player";
        player.rb.position = new Vector3(0, 0, 0);
        Press("");
        Assert.True(source.isPlaying);
        Assert.Contains("Game Over", log.ToString());
    }

    [Fact]
    public void BarAndSawTurnAtTheirBoundariesAndSpinningBarTurns()
    {
        var bar = Add<movingBar_Movement>("Wall", 0, 0, 1);
        var saw = Add<saw_spin_move>("Saw", 0, 0, 1);
        var spinning = Add<spinningBar_Movement>("Bar", 0, 0, 0);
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
        Assert.Equal(2.7f, spinning.transform.eulerAngles.y, 3);
    }
}
