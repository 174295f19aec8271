// Stand-in for the car controller and its camera (not the plug-in itself): the members the game's
// scripts use. Driving physics are not rebuilt.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl = true;

    // The "Vertical" axis while the player has control.
    public float gasInput { get { return canControl ? ControlFreak2.CF2Input.GetAxis("Vertical") : 0f; } }
}

public class RCC_Camera : MonoBehaviour
{
    public Transform _playerCar;
    public float TPSDistance;
    public float TPSHeight;
}
