/*
 * The tests build a Host, most through Room, drive it with the same key lines Type reads, and then
 * inspect objects through Find. Line and BoxShown read the player's or the intro's box. Expected
 * values follow from 0.02 s per frame and a player speed of 0.1 per frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering.Universal;
using UnityEngine.UI;
using Xunit;

// One class, so that the tests, which share the stand-in's static Input and SceneManager, never run
// in parallel. Each drives the host's own scenes with typed key lines.
public class GameTests
{
    /// <summary>
    /// The constructor first builds New Scene and sends it Start, and Load then replaces every
    /// object with firstScene.
    /// </summary>
    private static Host Room()
    {
        var host = new Host();
        host.Load("firstScene");
        return host;
    }

    private static string Line(Host host)
    {
        return host.Find("dialogue").GetComponent<Text>().text;
    }

    private static bool BoxShown(Host host)
    {
        return host.Find("textbox").GetComponent<Renderer>().enabled;
    }

    [Fact]
    public void IntroShowsTheNextEntryOnEachSpaceThenLoadsTheMenu()
    {
        var host = new Host();
        // An empty line runs one frame without keys, so the intro's first line is set before it is
        // recorded.
        host.Type("");
        var lines = new List<string> { Line(host) };
        for (int entry = 0; entry <= 5; entry++)
        {
            host.Type("Space");
            Assert.True(BoxShown(host));
            // Each press must bring a line not seen before.
            Assert.DoesNotContain(Line(host), lines);
            lines.Add(Line(host));
        }
        Assert.Equal("Press space to move dialouge forward.", lines[0]);
        Assert.Equal("Ego feci mater tua Victus-", lines[1]);
        Assert.Equal("I'll have to look for the cleaner and a rag and pick them up with E.", lines[6]);
        Assert.Equal("New Scene", host.scene);
        // The press after the last entry leaves the intro for the menu.
        host.Type("Space");
        Assert.Equal("MenuScreen", host.scene);
    }

    [Fact]
    public void MenuSpaceStartsTheRoomAndEOpensTheCredits()
    {
        var host = new Host();
        host.Load("MenuScreen");
        host.Type("Space");
        Assert.Equal("firstScene", host.scene);
        host.Load("MenuScreen");
        host.Type("E");
        Assert.Equal("CreditsScene", host.scene);
    }

    [Fact]
    public void CreditsReturnToTheFirstSceneAfter36Seconds()
    {
        var host = new Host();
        host.Load("CreditsScene");
        // 1750 frames is 35 s, so the credits still run; 100 more make 37 s, past 36.
        host.Type("1750");
        Assert.Equal("CreditsScene", host.scene);
        host.Type("100");
        Assert.Equal("New Scene", host.scene);
    }

    [Fact]
    public void PlayerWalksBySpeedTurnsAndStopsAtItsLimits()
    {
        var host = Room();
        var player = host.Find("player");
        // 10 frames at 0.1 put the player at 1.0.
        host.Type("D 10");
        Assert.Equal(1f, player.transform.position.x, 3);
        Assert.Equal(1f, player.transform.localScale.x);
        Assert.True(player.GetComponent<Animator>().GetBool("Running"));
        host.Type("LeftArrow 5");
        Assert.Equal(0.5f, player.transform.position.x, 3);
        Assert.Equal(-1f, player.transform.localScale.x);
        host.Type("3");
        Assert.False(player.GetComponent<Animator>().GetBool("Running"));
        // 200 frames would reach 20, so the player is held at the limit of 8; the range allows one
        // step of 0.1 beyond it.
        host.Type("RightArrow 200");
        Assert.InRange(player.transform.position.x, 8f, 8.1f);
        Assert.Equal(1f, player.transform.localScale.x);
        host.Type("A 200");
        Assert.InRange(player.transform.position.x, -8.1f, -8f);
        host.Type("W 100");
        Assert.InRange(player.transform.position.y, 3f, 3.1f);
        host.Type("DownArrow 100");
        Assert.InRange(player.transform.position.y, -3.1f, -3f);
    }

    [Fact]
    public void CameraFollowsThePlayerBetweenItsLimitsAndStopsAtThem()
    {
        var host = Room();
        var camera = host.Find("camera").transform;
        // After 20 frames the player is at 2.0, and the camera lags behind between 0.1 and 2.
        host.Type("D 20");
        float before = camera.position.x;
        Assert.InRange(before, 0.1f, 2f);
        host.Type("10");
        Assert.InRange(camera.position.x, before + 0.1f, 2f);
        host.Type("D 60");
        // The player is at 8 after 60 more frames, and 200 idle frames let the camera settle at
        // its right limit of 4.
        host.Type("200");
        Assert.Equal(4f, camera.position.x, 2);
        Assert.Equal(-10f, camera.position.z, 2);
        host.Type("A 160");
        host.Type("200");
        Assert.Equal(-4f, camera.position.x, 2);
    }

    [Fact]
    public void ItemsAreTakenWithEAndTheRagNeedsThePole()
    {
        var host = Room();
        // Space while the box is hidden shows no line and loads no scene.
        for (int press = 0; press < 24; press++)
        {
            host.Type("Space");
            Assert.Equal("", Line(host));
        }
        Assert.Equal("firstScene", host.scene);
        // 35 frames put the player at 3.5, 0.5 from the rag at 4, so they touch.
        host.Type("D 35");
        Assert.True(host.Find("rag").activeSelf);
        Assert.False(BoxShown(host));
        host.Type("E");
        Assert.True(BoxShown(host));
        Assert.Equal("I'm too short to grab this, I need some sort of pole...", Line(host));
        Assert.True(host.Find("rag").activeSelf);
        host.Type("Space");
        host.Type("");
        Assert.False(BoxShown(host));
        // 30 more frames reach 6.5, within 1 of the pole at 7.
        host.Type("D 30");
        Assert.True(host.Find("pole").activeSelf);
        host.Type("E");
        Assert.False(host.Find("pole").activeSelf);
        // 30 frames back return to 3.5 at the rag, which E now takes with no line shown.
        host.Type("A 30");
        host.Type("E");
        Assert.False(host.Find("rag").activeSelf);
        Assert.False(BoxShown(host));
        // 100 frames left reach -6.5, 0.5 from the bottle at -6.
        host.Type("A 100");
        host.Type("E");
        Assert.False(host.Find("bottle").activeSelf);
        Assert.True(BoxShown(host));
        Assert.Equal("I should go back and clean this now I have everything.", Line(host));
        host.Type("Space");
        Assert.Equal("Ending", host.scene);
    }

    [Fact]
    public void GhostHidesTimeDelayAfterThePlayerEnters()
    {
        var host = Room();
        var ghost = host.Find("ghost").GetComponent<Renderer>();
        // At 0 the player is 3 from the ghost, so no contact starts the delay.
        host.Type("100");
        Assert.True(ghost.enabled);
        // The player enters the ghost's trigger near x = -2, about 5 frames before this line ends.
        host.Type("A 25");
        // About 5 frames plus 40 make 0.9 s, under the delay of 1 s; 10 more make 1.1 s.
        host.Type("40");
        Assert.True(ghost.enabled);
        host.Type("10");
        Assert.False(ghost.enabled);
    }

    [Fact]
    public void FlashlightFlickersForTimeDelayOnlyForThePlayer()
    {
        var host = Room();
        var light = host.Find("flashlight").GetComponent<Light2D>();
        // At 0.6 the player is 0.9 from the flashlight at 1.5, so the contact starts.
        host.Type("D 6");
        bool wentOff = false;
        // 95 one-frame lines cover 1.9 s, inside the delay of 2 s, and the light is checked after
        // each frame.
        for (int frame = 0; frame < 95; frame++)
        {
            host.Type("");
            wentOff |= !light.enabled;
        }
        Assert.True(wentOff);
        host.Type("10");
        Assert.True(light.enabled);

        host = Room();
        light = host.Find("flashlight").GetComponent<Light2D>();
        // An enter with the rag's collider instead of the player's must leave the light on for all
        // 60 frames.
        host.Find("flashlight").SendMessage("OnTriggerEnter2D", host.Find("rag").GetComponent<Collider2D>());
        for (int frame = 0; frame < 60; frame++)
        {
            host.Type("");
            Assert.True(light.enabled);
        }
    }
}
