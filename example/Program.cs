// Plays the scene as Unity would: 25 s at 50 frames a second, handing on a few player inputs and
// printing once a second what the scripts show.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityStandardAssets.Vehicles.Aeroplane;

PlayerPrefs.SetInt("Coin", 5000);
var scene = new Scene();
var plane = scene.player.GetComponent<AeroplaneController>();
for (int frame = 1; frame <= 1250; frame++)
{
    Engine.Frame(0.02f);
    switch (frame)
    {
        case 150: // drive
            scene.control.AccDown(null);
            break;
        case 300: // stop and turn into a plane
            scene.control.AccUp(null);
            scene.control.carControlChange();
            break;
        case 350: // throttle up and climb
            scene.throttle.value = 0.8f;
            scene.control.SliderUpdate();
            scene.joystick.Move(new Vector2(0, 1));
            break;
        case 700: // descend
            scene.joystick.Move(new Vector2(0, -1));
            break;
        case 1050: // landed: throttle off and back to the car
            scene.joystick.Release();
            scene.throttle.value = 0;
            scene.control.SliderUpdate();
            scene.control.carControlChange();
            break;
        case 1100: // open the store and buy one upgrade of part 1
            scene.store.getData();
            scene.store.Mall(new BaseEventData { selectedObject = scene.shopButtons[0] });
            break;
    }
    // The host's physics: the plane climbs or sinks with its pitch.
    var position = scene.player.transform.position;
    scene.player.transform.position = new Vector3(position.x, Math.Max(0, position.y + plane.PitchInput * 0.05f), position.z);

    if (frame % 50 == 0)
    {
        var needle = scene.speedometer.rotation;
        Console.WriteLine($"{Time.time,2:F0} s | time {scene.timerText.text} | {scene.fpsText.text} | " +
            $"{(scene.control.carControlMode ? "car" : "plane")} at {plane.Altitude:F1}, swap {(scene.swap.interactable ? "free" : "locked")}, " +
            $"needle {2 * MathF.Atan2(needle.z, needle.w) * 180 / MathF.PI:F0} | traffic at ({scene.traffic.transform.position.x:F1}, {scene.traffic.transform.position.z:F1}) | " +
            $"coins {scene.coinText.text}, part 1 level {scene.levels[0].value} next {scene.prices[0].text} | " +
            $"{scene.ad.overrideSprite.name} | {scene.billboard.material.mainTexture.name} | road {scene.road.material.GetTextureOffset("_MainTex").x:F2}");
    }
}
