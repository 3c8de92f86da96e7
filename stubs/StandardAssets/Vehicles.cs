// Stand-in of Unity's Standard Assets vehicles, not the package itself: the car and plane
// controls that the scripts set, and plain stand-ins of the physics and engine sound.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    public class CarUserControl : MonoBehaviour
    {
        public float moveCar, steerangle, handbrake, v;
        public bool controle_active = true;

        void Update()
        {
            v = controle_active ? moveCar : 0;
        }
    }

    public class CarController : MonoBehaviour { }

    public class CarAudio : MonoBehaviour { }
}

namespace UnityStandardAssets.Vehicles.Aeroplane
{
    public class AeroplaneUserControl4Axis : MonoBehaviour
    {
        public float _Roll, _pitch, _Throttle;
        public bool _AirBrakes;

        void Update()
        {
            GetComponent<AeroplaneController>().Move(_pitch, _Throttle);
        }
    }

    /// <summary>
    /// Keeps the pitch and throttle it is handed; the host moves the plane, so Altitude is its height.
    /// </summary>
    public class AeroplaneController : MonoBehaviour
    {
        public float PitchInput { get; private set; }
        public float Throttle { get; private set; }
        public float Altitude => transform.position.y;

        public void Move(float pitch, float throttle)
        {
            PitchInput = pitch;
            Throttle = System.Math.Clamp(throttle, 0, 1);
        }
    }
}
