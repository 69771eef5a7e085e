using UnityEngine;

/// <summary>
/// One of the 12 level buttons of the levels screen; number is its slot 0-11 on the page.
/// </summary>
public class LevelButton : MonoBehaviour {
    public int number;
    private bool available;

    //Checks if the level of this slot is unlocked on the page shown
    public void CheckAvailable () {
        available = LevelsController.IsAvailable(number);
    }

    //Starts the level, unless it is locked
    void OnMouseDown () {
        if (available)
            LevelsController.StartLevel(number);
    }
}
