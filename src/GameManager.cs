/*
 * Runs the in-level pause, win and lose screens. Other code sets the static flags, and Update
 * clears each one and starts a coroutine that waits, freezes time with timeScale 0 and shows the
 * matching panel. Button handlers restart, resume, go to the next level or return to scene 0.
 */
using System.Collections;
using ControlFreak2;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public GameObject WinPanel;
    public GameObject LoosePanel;
    public GameObject PausePanel;
    public static bool winFlag;
    public static bool looseFlag;
    public static bool pauseFlag;
    public Slider health;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        // A scene loaded from a frozen panel keeps timeScale 0, so it is reset here.
        Time.timeScale = 1f;
    }

	private void Update ()
	{

	    if (CF2Input.GetKeyDown(KeyCode.Escape))
	    {StartCoroutine(ShowPause());
	    }
	    if (winFlag)
	    {
	        // Clearing the flag before starting the coroutine means a win starts only one
	        // coroutine.
	        winFlag = false;
            StartCoroutine(ShowWin());
	    }
	    if (pauseFlag)
	    {
           pauseFlag = false;
	       StartCoroutine(ShowPause());
	    }
	    if (looseFlag)
	    {
	        looseFlag = false;
            StartCoroutine(ShowLoose());
	    }
	}
    IEnumerator ShowWin()
    {
        yield return new WaitForSeconds(2f);
        Time.timeScale = 0;
        WinPanel.SetActive(true);
        AdsManager.Instance.ShowUnityAdd();
    }

    IEnumerator ShowPause()
    {
        yield return new WaitForSeconds(.1f);
        Time.timeScale = 0;
        PausePanel.SetActive(true);
    }

    IEnumerator ShowLoose()
    {
        yield return new WaitForSeconds(2f);
        Time.timeScale = 0;
        LoosePanel.SetActive(true);
        AdsManager.Instance.ShowUnityAdd();
    }
    public void Restart()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    public void Next()
    {
        // Flag N tells Main.Start in the menu scene to open the level panel directly.
        PlayerPrefs.SetInt("N",1);
        Application.LoadLevel(0);
    }

    public void Resume()
    {PausePanel.SetActive(false);
        // Restores the time that ShowPause froze.
        Time.timeScale = 1;
    }

    public void Home()
    {
        Application.LoadLevel(0);
        AdsManager.Instance.ShowUnityAdd();

    }
}
