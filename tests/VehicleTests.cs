// Drive, fly, swap car and plane, the swap lock and the speedometer.
using System;
using UnityEngine;
using UnityStandardAssets.Vehicles.Aeroplane;
using UnityStandardAssets.Vehicles.Car;
using Xunit;

public class VehicleTests : SceneTest
{
    [Fact]
    public void Drive_the_car()
    {
        var car = scene.player.GetComponent<CarUserControl>();
        Play(2.1f);

        // AccDown sets full drive and clears the handbrake; the stub CarUserControl copies moveCar
        // into v only on its next Update, hence the frame before checking v.
        scene.control.AccDown(null);
        Assert.Equal((1f, 0f), (car.moveCar, car.handbrake));
        Play(0.02f);
        Assert.Equal(1, car.v);
        scene.control.AccUp(null);
        // Releasing the accelerator leaves a handbrake of -0.001; with reverse held, the
        // accelerator then gives -0.5.
        Assert.Equal((0f, -0.001f), (car.moveCar, car.handbrake));
        scene.control.RevDown(null);
        scene.control.AccDown(null);
        Assert.Equal(-0.5f, car.moveCar);
        scene.control.BrakeDown(null);
        Assert.Equal(1, car.handbrake);
        scene.control.BrakeUp(null);
        Assert.Equal(0, car.handbrake);
        // Steering keys set -1 for left and 1 for right, and releasing either sets 0.
        scene.control.LeftDown(null);
        Assert.Equal(-1, car.steerangle);
        scene.control.RightDown(null);
        Assert.Equal(1, car.steerangle);
        scene.control.LeftUp(null);
        Assert.Equal(0, car.steerangle);

        // Joystick steering takes the x axis, and only events from the joystick named
        // Move_Turn_Joystick count: the other joystick's move leaves 0.4, and Release sets 0.
        scene.joystick.Move(new Vector2(0.4f, 0));
        Assert.Equal(0.4f, car.steerangle);
        new GameObject("Other_Joystick").AddComponent<EasyJoystick>().Move(new Vector2(1, 0));
        Assert.Equal(0.4f, car.steerangle);
        scene.joystick.Release();
        Assert.Equal(0, car.steerangle);

        // With control switched off, the stub CarUserControl gives v = 0 whatever moveCar holds.
        scene.control.controlActiceStat(false);
        Play(0.02f);
        Assert.Equal(0, car.v);
    }

    [Fact]
    public void Fly_the_plane()
    {
        var user = scene.player.GetComponent<AeroplaneUserControl4Axis>();
        Play(2.1f);
        scene.control.AccUp(null);
        scene.control.carControlChange();

        scene.throttle.value = 0.6f;
        scene.control.SliderUpdate();
        // In the plane the slider value becomes _Throttle, joystick x becomes roll and y becomes
        // pitch; the stub AeroplaneUserControl4Axis hands the throttle to AeroplaneController in
        // its Update.
        scene.joystick.Move(new Vector2(-0.5f, 0.3f));
        Play(0.02f);
        Assert.Equal((0.6f, -0.5f, 0.3f, false), (user._Throttle, user._Roll, user._pitch, user._AirBrakes));
        Assert.Equal(0.6f, scene.player.GetComponent<AeroplaneController>().Throttle);
        scene.joystick.Release();
        Assert.Equal((0f, 0f), (user._Roll, user._pitch));
        // The brake button works the air brakes in plane mode.
        scene.control.BrakeDown(null);
        Assert.True(user._AirBrakes);
        scene.control.BrakeUp(null);
        Assert.False(user._AirBrakes);
    }

    [Fact]
    public void Swap_car_and_plane()
    {
        Play(2.1f);
        // A throttle of 0.7 set before the swap is reset to 0 on entering plane mode; the second
        // swap restores the car's body values.
        scene.throttle.value = 0.7f;

        scene.control.carControlChange();
        AssertMode(plane: true, (10f, 0.02f, 0.09f));
        Assert.Equal(0, scene.throttle.value);
        scene.control.carControlChange();
        AssertMode(plane: false, (1000f, 1f, 1f));
    }

    [Fact]
    public void Swap_locks_above_five()
    {
        // Above height 5 the swap button locks; at 4 it unlocks within 0.2 s, and a swap back to
        // the car then works.
        FlyAboveFive();
        Assert.False(scene.swap.interactable);
        scene.player.transform.position = new Vector3(0, 4, 0);
        Play(0.2f);
        Assert.True(scene.swap.interactable);
        scene.control.carControlChange();
        AssertMode(plane: false, (1000f, 1f, 1f));
    }

    [Fact]
    public void Swap_refused_while_locked()
    {
        FlyAboveFive();
        // While locked, a swap request leaves plane mode and its body values unchanged.
        scene.control.carControlChange();
        AssertMode(plane: true, (10f, 0.02f, 0.09f));
    }

    [Fact]
    public void Speedometer_follows_speed_then_throttle()
    {
        Play(2.1f);
        scene.control.AccDown(null);
        // Car speed drives the needle first, reaching -180 after 18 s on the accelerator; in plane
        // mode the throttle drives it, 0.5 giving -135 after 0.2 s.
        Play(18);
        AssertNeedle(-180);

        scene.control.carControlChange();
        scene.throttle.value = 0.5f;
        scene.control.SliderUpdate();
        Play(0.2f);
        AssertNeedle(-135);
    }

    void FlyAboveFive()
    {
        // Puts the plane at height 6 and plays 3.2 s before the tests look at the lock.
        Play(2.1f);
        scene.control.carControlChange();
        scene.player.transform.position = new Vector3(0, 6, 0);
        Play(3.2f);
    }

    void AssertMode(bool plane, (float mass, float drag, float angularDrag) body)
    {
        var player = scene.player;
        // Expected order matches the GetComponent calls: the plane's two scripts, then the car's
        // three.
        Assert.Equal(new[] { plane, plane, !plane, !plane, !plane }, new[] {
            player.GetComponent<AeroplaneController>().enabled, player.GetComponent<AeroplaneUserControl4Axis>().enabled,
            player.GetComponent<CarUserControl>().enabled, player.GetComponent<CarController>().enabled, player.GetComponent<CarAudio>().enabled });
        // Child 0 is the car body and child 1 the plane body, in the order Scene creates them.
        Assert.Equal(new[] { !plane, plane }, new[] { player.transform.GetChild(0).gameObject.activeSelf, player.transform.GetChild(1).gameObject.activeSelf });
        var rigidbody = player.GetComponent<Rigidbody>();
        Assert.Equal(body, (rigidbody.mass, rigidbody.drag, rigidbody.angularDrag));
        // Only the throttle, third in Scene's list, is expected to show in plane mode.
        Assert.Equal(new[] { !plane, !plane, plane, !plane }, Array.ConvertAll(scene.controls, c => c.activeSelf));
        // The headlights are CarGameplay's fade object, shown in car mode only.
        Assert.Equal(!plane, scene.headlights.activeSelf);
    }

    void AssertNeedle(float z)
    {
        Quaternion needle = scene.speedometer.rotation, expected = Quaternion.Euler(0, 0, z);
        // A |dot| near 1 means the same rotation whichever sign the quaternion has; 0.9999 is
        // tighter than the 0.99 of the traffic heading check.
        Assert.True(Math.Abs(needle.x * expected.x + needle.y * expected.y + needle.z * expected.z + needle.w * expected.w) > 0.9999f, $"needle {needle}, expected z = {z}");
    }
}
