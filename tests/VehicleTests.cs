using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using Xunit;

public class VehicleTests : SceneTest
{
    [Fact]
    public void Drive_the_car()
    {
        var car = scene.player.GetComponent<CarUserControl>();
        Play(2.1f);

        scene.control.AccDown(null);
        Assert.Equal((1f, 0f), (car.moveCar, car.handbrake));
        Play(0.02f);
        Assert.Equal(1, car.v);
        scene.control.AccUp(null);
        Assert.Equal((0f, -0.001f), (car.moveCar, car.handbrake));
        scene.control.RevDown(null);
        scene.control.AccDown(null);
        Assert.Equal(-0.5f, car.moveCar);
        scene.control.BrakeDown(null);
        Assert.Equal(1, car.handbrake);
        scene.control.BrakeUp(null);
        Assert.Equal(0, car.handbrake);
        scene.control.LeftDown(null);
        Assert.Equal(-1, car.steerangle);
        scene.control.RightDown(null);
        Assert.Equal(1, car.steerangle);
        scene.control.LeftUp(null);
        Assert.Equal(0, car.steerangle);

        scene.joystick.Move(new Vector2(0.4f, 0));
        Assert.Equal(0.4f, car.steerangle);
        new GameObject("Other_Joystick").AddComponent<EasyJoystick>().Move(new Vector2(1, 0));
        Assert.Equal(0.4f, car.steerangle);
        scene.joystick.Release();
        Assert.Equal(0, car.steerangle);

        scene.control.controlActiceStat(false);
        Play(0.02f);
        Assert.Equal(0, car.v);
    }
}
