// Traffic path, ad banner, animated and scrolling textures, FPS readout.
using System;
using UnityEngine;
using Xunit;

public class SceneScriptTests : SceneTest
{
    [Fact]
    public void Traffic_follows_its_path()
    {
        Transform path = scene.traffic.path, car = scene.traffic.transform;
        Play(1);
        // Waypoint 1 has no Renderer, so only 0, 2 and 3 are checked; after 1 s at speed 5 from
        // the origin toward waypoint 0 at z = 10 the car is at z = 5.
        Assert.All(new[] { 0, 2, 3 }, i => Assert.False(path.GetChild(i).GetComponent<Renderer>().enabled));
        Assert.Equal(5, car.position.z, 1);

        // Waypoint 0 is reached at 2 s, so by 3 s the car heads for waypoint 1 at (10, 0, 10),
        // along +x, which Euler(0, 90, 0) faces; the absolute dot product passes for q and -q,
        // which are the same rotation.
        Play(2);
        Assert.Equal(1, scene.traffic.currentPoint);
        Quaternion heading = car.rotation, east = Quaternion.Euler(0, 90, 0);
        Assert.True(Math.Abs(heading.x * east.x + heading.y * east.y + heading.z * east.z + heading.w * east.w) > 0.99f, $"heading {heading}");

        // Placed on the last waypoint, one frame wraps the index from 3 to 0.
        scene.traffic.currentPoint = 3;
        car.position = path.GetChild(3).position;
        Play(0.02f);
        Assert.Equal(0, scene.traffic.currentPoint);

        // Trigger calls arrive by SendMessage: leaving the player's collider holds the car still
        // for 0.5 s and entering it sets the car moving again.
        scene.traffic.gameObject.SendMessage("OnTriggerExit", scene.player.GetComponent<Collider>());
        var stoppedAt = car.position;
        Play(0.5f);
        Assert.Equal(stoppedAt, car.position);
        scene.traffic.gameObject.SendMessage("OnTriggerEnter", scene.player.GetComponent<Collider>());
        Play(0.1f);
        Assert.NotEqual(stoppedAt, car.position);
    }

    [Fact]
    public void Backward_path_loops_from_first_to_last()
    {
        scene.traffic.PlayerDirection = PathFollow.direction.Backward;
        // Going backward from waypoint 0 wraps to 3 at (0, 0, 0), 10 units away, which 2 s at
        // speed 5 covers, so the target moves on to 2.
        scene.traffic.transform.position = scene.traffic.path.GetChild(0).position;
        Play(0.02f);
        Assert.Equal(3, scene.traffic.currentPoint);
        Play(2);
        Assert.Equal(2, scene.traffic.currentPoint);
    }

    [Fact]
    public void Ad_banner_shows_one_of_its_sprites()
    {
        Play(0.02f);
        var ads = scene.ad.GetComponent<RandomAd>().AdList;
        Assert.Contains(scene.ad.overrideSprite, ads);
        Assert.Same(ads[RandomAd.AdNumber], scene.ad.overrideSprite);
    }

    [Fact]
    public void Billboard_changes_texture_every_interval()
    {
        // Three changes by 1.3 s cycle the three textures back to frame 0; once the list is
        // emptied the last texture stays.
        Play(0.5f);
        Assert.Equal("frame 1", scene.billboard.material.mainTexture.name);
        Play(0.8f);
        Assert.Equal("frame 0", scene.billboard.material.mainTexture.name);

        scene.billboard.GetComponent<ChangeTexture>().textures = new Texture[0];
        Play(0.5f);
        Assert.Equal("frame 0", scene.billboard.material.mainTexture.name);
    }

    [Fact]
    public void Road_texture_scrolls()
    {
        Play(1);
        var offset = scene.road.material.GetTextureOffset("_MainTex");
        // One second of scrolling gives an x offset of -0.01, rounded to four places to absorb
        // float error.
        Assert.Equal((-0.01, 0), (Math.Round(offset.x, 4), offset.y));
    }

    [Fact]
    public void FPS_readout_shows_the_average_frame_rate()
    {
        // An HUDFPS with no Text turns itself off; 0.52 s is 26 frames of 0.02 s, read as 50 FPS
        // in green.
        var alone = new GameObject("No text").AddComponent<HUDFPS>();
        Play(0.52f);
        Assert.Equal("50.00 FPS", scene.fpsText.text);
        Assert.Equal(Color.green, scene.fpsText.color);
        Assert.False(alone.enabled);
    }

    [Fact]
    public void FPS_colours()
    {
        // Frames steps with its own length, unlike Play's fixed 0.02 s: three 0.2 s frames read 5
        // FPS in red, then eleven 0.05 s frames read 20 FPS in yellow.
        Frames(0.2f, 3);
        Assert.Equal(("5.00 FPS", Color.red), (scene.fpsText.text, scene.fpsText.color));
        Frames(0.05f, 11);
        Assert.Equal(("20.00 FPS", Color.yellow), (scene.fpsText.text, scene.fpsText.color));
    }

    static void Frames(float seconds, int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame(seconds);
    }
}
