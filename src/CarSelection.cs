// The car chosen for play, read by the upgrade shop.
using UnityEngine;

public class CarSelection : MonoBehaviour {

    // The selected car, 1 to 3.
    public static int carNumber = 1;
}
