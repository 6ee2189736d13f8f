/*
 * Drives the level-select screen. Start hides the lock overlays of unlocked levels, and LoadLevel
 * refuses any level whose lock is still showing; otherwise it shows the loading view and loads
 * that scene.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public GameObject[] Lock;
    public GameObject Loading;
    public GameObject Back;

	private void Start () 
    {
	    // Lock[i] guards level i+1, so L=2 unlocks levels 1 to 3; L=6 unlocks all six.
	    for (int i = 0; i <= PlayerPrefs.GetInt("L") && i < Lock.Length; i++)
	    {
	        Lock[i].SetActive(false);
	    }
	}

	private void Update () 
    {
	    
	}

    public void LoadLevel(int num)
    {
        // num is 1-based, so level 1 checks Lock[0].
        if (Lock[num-1].activeInHierarchy)
        {
            return;
        }
        Loading.SetActive(true);
        Back.SetActive(false);
        StartCoroutine(Load());
        Application.LoadLevel(num);
    }
    System.Collections.IEnumerator  Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0);
    }
}
