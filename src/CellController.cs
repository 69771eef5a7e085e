using UnityEngine;

/// <summary>
/// One cell of the tutorial's task board; its value comes from the level file.
/// </summary>
public class CellController : MonoBehaviour {
    public int value;
    public Sprite zero, one;

    void Start () {
        //Shows the task value
        GetComponent<SpriteRenderer>().sprite = value == 1 ? one : zero;
    }

    //Inits cell as task
    public void CreateTask (int x, int y, int value) {
        this.value = value;
    }
}
