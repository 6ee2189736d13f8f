/*
 * Switches the menu scene's panels so that one shows at a time, and maps Escape to the back action
 * of the visible panel. Start also handles flag N, set by GameManager.Next: it clears the flag and
 * jumps straight to level selection. The sound buttons swap their icons and toggle the AudioSource
 * on the main camera.
 */
using UnityEngine;

public class Main : MonoBehaviour
{
    public GameObject MainMenu;
    public GameObject LevelPanel;
    public GameObject ExitPanel;
    public GameObject HelpPanel;

    public GameObject S_on;
    public GameObject S_off;


    private void Start()
    {
        // Time may still be frozen by a level's panel when this scene loads.
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt("N") == 1)
        {
            PlayerPrefs.SetInt("N",0);
            Play();
        }
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Panels are checked in this order. From the main menu, Escape opens the exit prompt;
            // from the prompt, it closes it.
            if (MainMenu.activeInHierarchy)
            {
                Exit();
            }
            else
            if (ExitPanel.activeInHierarchy)
            {
                No();
            }
            else
            if (LevelPanel.activeInHierarchy)
            {
                LevelBack();
            }
            else
            if (HelpPanel.activeInHierarchy)
            {
                HelpBack();
            }
        }
	}

    public void Play()
    {
        MainMenu.SetActive(false);
        LevelPanel.SetActive(true);
    }

    public void Help()
    {
        MainMenu.SetActive(false);
        HelpPanel.SetActive(true);
        AdsManager.Instance.ShowHeyzappadd();
    }
    public void Exit()
    {
        MainMenu.SetActive(false);
        ExitPanel.SetActive(true);
        AdsManager.Instance.ShowHeyzappadd();
    }
    public void HelpBack()
    {
        HelpPanel.SetActive(false);
        MainMenu.SetActive(true);
    }
    public void Yes()
    {
        Application.Quit();
    }

    public void No()
    {
        ExitPanel.SetActive(false);
        MainMenu.SetActive(true);
    }

    public void SoundOn()
    {
        S_on.SetActive(true);
        S_off.SetActive(false);
        // The camera is looked up by name on each press, so an object named Main Camera with an
        // AudioSource must exist.
        GameObject.Find("Main Camera").GetComponent<AudioSource>().enabled = false;
    }

    public void SoundOff()
    {
        S_on.SetActive(false);
        S_off.SetActive(true);
        GameObject.Find("Main Camera").GetComponent<AudioSource>().enabled = true;
    }

    public void LevelBack()
    {
        LevelPanel.SetActive(false);
        MainMenu.SetActive(true);
    }
}
