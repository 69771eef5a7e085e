/*
 * Build indices passed to SceneManager.LoadScene; each must match the scene order in the build
 * settings.
 */
using UnityEngine;

public class Scenes : MonoBehaviour {
    public const int MENU = 0;
    public const int GAME = 1;
    public const int LEVELS = 2;
    public const int RESULT = 3;
    public const int INTRODUCTION = 4;
    public const int TUTORIAL = 5;
    public const int COMINGSOON = 6;
}
