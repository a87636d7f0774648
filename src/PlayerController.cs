/*
 * When the fight scene starts, spawns the robot saved by the selection screen, points the camera
 * at it and fills the player HUD. Other scripts reach the robot through mCurrentPlayer.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
    public static PlayerController mInstance;

    public GameObject[] mPlayers;
    public Transform PlayerInstantiatePosition;
    public GameObject mCurrentPlayer;
    public Text HealthBarHUDName;
    public Image PlayerAvatarImage;

    private void Awake()
    {
        mInstance = this;
    }

    private void Start()
    {
        // GameData.GetCurrentPlayer defaults to 0, so the first robot spawns when none was chosen.
        InstantiatePlayer(GameData.GetCurrentPlayer ());
    }

    void InstantiatePlayer(int mIndex)
    {
        //Spawn in correct Character
        mCurrentPlayer = Instantiate(mPlayers[mIndex], PlayerInstantiatePosition.position, Quaternion.identity) as GameObject;

        //Update the camera to follow the new player.
        CameraFollow.mInstance.SetPlayerAsTarget(mCurrentPlayer);

        PlayerAvatarImage.sprite = mCurrentPlayer.GetComponent<PlayerMovement>().PlayerAvatar;
        HealthBarHUDName.text = mCurrentPlayer.GetComponent<PlayerMovement> ().PlayerName;
    }
}
