// Stand-in of the Easy Touch joystick, not the package itself: the host moves it by an axis and
// releases it, and it hands that on through its static events.
using UnityEngine;

public class MovingJoystick
{
    public string joystickName;
    public Vector2 joystickAxis;
}

public class EasyJoystick : MonoBehaviour
{
    public static event System.Action<MovingJoystick> On_JoystickMove;
    public static event System.Action<MovingJoystick> On_JoystickMoveEnd;

    public void Move(Vector2 axis) => On_JoystickMove?.Invoke(new MovingJoystick
    {
        joystickName = gameObject.name,
        joystickAxis = new Vector2(System.Math.Clamp(axis.x, -1, 1), System.Math.Clamp(axis.y, -1, 1))
    });

    public void Release() => On_JoystickMoveEnd?.Invoke(new MovingJoystick { joystickName = gameObject.name });
}
