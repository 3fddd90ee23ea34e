// Stand-in for the joystick asset's Joystick (a MonoBehaviour in the global namespace): the stick's
// position, -1..1 on each axis. The scripts read Horizontal and Vertical; the player's `stick`
// command sets them.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public float Horizontal { get; set; }
    public float Vertical { get; set; }
}
