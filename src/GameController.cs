using UnityEngine;

/// <summary>
/// Holds the level that the game scene plays; static, so it survives scene loads.
/// </summary>
public class GameController : MonoBehaviour {
    private static int currentLevel = 1;

    public static void SetLevel (int level) {
        currentLevel = level;
    }

    public static int GetLevel () {
        return currentLevel;
    }
}
