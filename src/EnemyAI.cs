using UnityEngine;

/// <summary>
/// The enemy robot's HUD identity, read by EnemyController when the enemy spawns.
/// </summary>
public class EnemyAI : MonoBehaviour
{
    public Sprite EnemyAvatar;
    public string EnemyName;
}
