using UnityEngine;

/// <summary>
/// The player robot's HUD identity, read by PlayerController when the robot spawns.
/// </summary>
public class PlayerMovement : MonoBehaviour
{
    public Sprite PlayerAvatar;
    public string PlayerName;
}
