using UnityEngine;

/// <summary>
/// One cell of the top tutorial board; clicks on it are gated by the tutorial step and the
/// highlighted cell.
/// </summary>
public class TutorialCellController : MonoBehaviour {
    /// <summary>
    /// -1 means empty; 0 and 1 are the two filled states.
    /// </summary>
    public int value = -1;
    public Sprite empty, zero, one;
    public Sprite highlighted;
    SpriteRenderer render;
    int x, y;
    bool task=false;

    void Start () {
        render = GetComponent<SpriteRenderer>();

        //Inits all sprites as empty or task
        if (value == 1)
        {
            render.sprite = one;
        }
    }

    //Inits cell as task
    public void CreateTask (int x, int y, int value) {
        task = true;
        SetPos(x, y);
        this.value = value;
    }

    //Sets position of cell
    public void SetPos (int x, int y) {
        this.x = x;
        this.y = y;
    }

    //Highlights cell (some option for tutorial)
    public void Highlight ()
    {
        render.sprite = highlighted;
    }

    //Changes between empty and one fill
    public void Change () {
        // An empty cell becomes 0, filled cells toggle between 0 and 1; only Reset empties a cell
        // again.
        switch (value)
        {
            case -1:
                value = 0;
                render.sprite = zero;
                break;
            case 0:
                value = 1;
                render.sprite = one;
                break;
            case 1:
                value = 0;
                render.sprite = zero;
                break;
        }
    }

    public void Reset ()
    {
        value = -1;
        render.sprite = empty;
        return;
    }

    public bool isEmpty ()
    {
        if (value == -1)
            return true;
        return false;
    }

    public int getValue ()
    {
        return value;
    }

    //Checks if mouse is clicked. It works only for cell on top
    void OnMouseDown()
    {
        // A click counts only on the top board, on the highlighted cell, on a non-task cell that
        // is still empty, so each cell is placed once.
        if(TutorialController.Instance.side=="top" && TutorialCells.Instance.CheckHighlighted(x,y) && !task && value==-1)
        {
            TutorialCells.SetCell(x, y);
            // The MusicPlayer object must carry the "MusicPlayer" tag.
            GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicPlayer>().PlayClick();
        }
    }

}
