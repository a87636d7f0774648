/*
 * At start, deactivates every arena in mArenas and then activates one chosen at random.
 */
using UnityEngine;

public class RandomArena : MonoBehaviour
{
    public GameObject[] mArenas;

    private void Start()
    {
        for(int i = 0; i <= mArenas.Length - 1; i++ )
        {
            print(i);
            mArenas[i].SetActive(false);
        }

        mArenas[Random.Range(0, mArenas.Length)].SetActive(true);
    }

    private void Update()
    {
        
    }
}
