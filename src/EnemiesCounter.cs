/*
 * Counts kills in a shared static counter and, once it equals the loaded level's target, saves
 * progress and raises GameManager's static win flag.
 */
using UnityEngine;

public class EnemiesCounter : MonoBehaviour {
    public static int count;
    private int level;

    private void Start() {
        count = 0;
        level = Application.loadedLevel;
    }

    private void Update() {
        // Targets are 3, 5, 9, 13, 15 and 16 for levels 1 to 6; resetting count to zero stops
        // YoWin from firing again next frame.
        if (count == 3  && level == 1) {
            count = 0;
            YoWin();
        }
        if (count == 5  && level == 2) {
            count = 0;
            YoWin();
        }
        if (count == 9 && level == 3) {
            count = 0;
            YoWin();
        }
       if (count == 13 && level == 4)
       {
           count = 0;
           YoWin();
       }
        if (count == 15 && level == 5) {
           count = 0;
           YoWin();
        }
        if (count == 16 && level == 6) {
           count = 0;
           YoWin();
        }
    }

    private void YoWin() {
        // Only beating the newest unlocked level advances L: with L=2, winning level 3 stores 3.
        if (Application.loadedLevel == PlayerPrefs.GetInt("L") + 1)
        {
            PlayerPrefs.SetInt("L", PlayerPrefs.GetInt("L") + 1);
        }
        GameManager.winFlag = true;
    }

}
