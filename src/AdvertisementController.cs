/*
 * Shows one random promotion at start, taking its image, title and store link from the same index
 * of three inspector arrays.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdvertisementController : MonoBehaviour
{
    public RawImage mAdvRawImage;
    public Texture[] mAdvTextures;

    public string mAdvStoreLink;
    public string[] mAdvLinks;

    public Text mAdvTitle;
    public string[] mAdvstring;

    private void Start()
    {
        // Integer Random.Range excludes the upper bound, so the index runs from 0 to Length-1;
        // mAdvstring and mAdvLinks need at least as many entries as mAdvTextures.
        int mIndex = Random.Range(0, mAdvTextures.Length);

        mAdvRawImage.texture = mAdvTextures[mIndex];

        //Update title
        mAdvTitle.text = mAdvstring[mIndex];

        //Update link
        mAdvStoreLink = mAdvLinks[mIndex];
    }

    public void OnLinkClick()
    {
        Application.OpenURL(mAdvStoreLink);
    }
}
