using UnityEngine;

/// <summary>
/// Builds both tutorial boards from level 1: the top board the player fills and the bottom task
/// board read from the level file.
/// </summary>
public class TutorialCells : MonoBehaviour 
{
	public Transform emptyCellPrefab; //prefab of empty cell in the TOP arrangement
	public Transform taskCellPrefab; //prefab of task cell in the BOTTOM arrangement
	public static float areaSize = 3.5f; //area is the size of field for cells
    public static int mapSize; //map size is the number of rows and columns
    public static float cellSize; //actual size of cell calculated from areaSize
    public static float xOffset, yOffset; //offsets are the distance between field edges and generated cells
    private int highlightedX = 3; //coord of currently hightlighted cell (hint, for example)
    private int highlightedY = 3;

    private static TutorialCellController[,] cells; //local array of cells in the top arrangement
    private static CellController[,] taskCells; //local array of cells in the task arrangement
    private string[] entries; //1D array of strings, where each line is a row of generated map
    private static int currentLevel = 1; //local variable for currentLevel, the same as in GameController
    private static int[] moves; //array of moves for analyzis 
    private static int emptyCells; //number of empty cells before level completed

    public static TutorialCells Instance;

    void Start() 
	{
		Instance = this;
		currentLevel = 1; //loads first level for tutorial
        LoadLevel();
        AdjustSizes();
        InitCells();
		// One slot per cell, so SetCell can record at most mapSize * mapSize moves.
		moves = new int[(emptyCells)];
	}

    void LoadLevel ()
    {
        string filenameMap = "Levels/level" + currentLevel;
        TextAsset textAsset = Resources.Load<TextAsset>(filenameMap);
        string text = textAsset.text;
        // Each line is a row and the line count sets mapSize, so the map must be square; a
        // trailing newline would count as an extra row.
        entries = text.Split(new[] { '\n' });
        mapSize = entries.Length;
        emptyCells = (mapSize * mapSize);
    }

    void AdjustSizes ()
    {
        // One cell step is cellSize * 2.28, so a row spans areaSize: 3.5 / 2 / 2.28 ≈ 0.768 for
        // mapSize 2, a step of 1.75, and a row of 3.5.
        cellSize = areaSize / mapSize / 2.28f;
        xOffset = ((Camera.main.orthographicSize * 2 * Camera.main.aspect) - (cellSize * 2.28f * mapSize)) / 2 + cellSize * 2.28f / 2; // Offset = (Edges - Cells)/2 + HalfCell
        // Both boards sit 0.3 units from y = 0; the top board grows downward and the task board
        // upward.
        yOffset = 0.3f + cellSize * 2.28f / 2;
        // Scales the prefabs themselves, so this must run before InitCells for the instances to
        // get the size.
        emptyCellPrefab.localScale = new Vector3(cellSize, cellSize, 1);
        taskCellPrefab.localScale = new Vector3(cellSize, cellSize, 1);
        cells = new TutorialCellController[mapSize, mapSize]; //inits both two-dimensional arrays of cells with appropriate sizes
        taskCells = new CellController[mapSize, mapSize];
    }

    void InitCells ()
    {
        for (int i = 0; i < mapSize; i++)
            for (int j = 0; j < mapSize; j++)
            { 
                // Arrays are indexed [column, row], with row 0 at the top.
                cells[j, i] = ((Transform)Instantiate (emptyCellPrefab, new Vector3 (xOffset + j * cellSize * 2.28f, -yOffset - i * cellSize * 2.28f, 0), Quaternion.identity)).
                                GetComponent<TutorialCellController>();
                cells[j, i].SetPos (j, i);
                taskCells[j, mapSize - 1 - i] = ((Transform)Instantiate (taskCellPrefab, new Vector3 (xOffset + j * cellSize * 2.28f, yOffset + i * cellSize * 2.28f, 0), 
                    Quaternion.identity)).GetComponent<CellController>();
                // Only the first mapSize characters of a line are read, so a trailing '\r' is
                // ignored, but each line needs at least mapSize digits.
                taskCells[j, mapSize - 1 - i].CreateTask (j, mapSize - 1 - i, (int)(char.GetNumericValue (entries[mapSize - 1 - i].ToCharArray()[j])));
            }
    }

    /// <summary>
    /// Fixed tutorial path (0,0), (0,1), (1,1), (1,0); only the last highlighted cell is clickable.
    /// </summary>
    public void HighlightFirst() {
        highlightedX = 0;
        highlightedY = 0;
        cells[highlightedX, highlightedY].Highlight();
    }
    public void HighlightSecond() {
        highlightedX = 0;
        highlightedY = 1;
        cells[highlightedX, highlightedY].Highlight();
    }
    public void HighlightThird() {
        highlightedX = 1;
        highlightedY = 1;
        cells[highlightedX, highlightedY].Highlight();
    }
    public void HighlightFour() {
        highlightedX = 1;
        highlightedY = 0;
        cells[highlightedX, highlightedY].Highlight();
    }

    //returns true whether (x,y) equals (highlightedX, highlightedY)
    public bool CheckHighlighted (int x, int y) {
        if (x == highlightedX && y == highlightedY) return true;
        return false;
    }

    //what happens when some cell is changed and affects cells around
    public static void SetCell (int x, int y)
    {
        cells[x, y].Change(); //changes cell fill
        // The slot is the count of cells already placed; a move is stored as x + y * mapSize, e.g.
        // (1,1) on a 3x3 map gives 4.
        moves[(mapSize * mapSize - emptyCells)] = (x + y * mapSize); //records the move
        emptyCells--; 
        // Filled neighbours flip and empty ones are left alone.
        if (x < mapSize - 1)
        {
            if (!cells[x + 1, y].isEmpty() ) //changes cells near it, if empty is not clicked
                cells[x + 1, y].Change();
        }
        if (x > 0)
        {
            if (!cells[x - 1, y].isEmpty() )
                cells[x - 1, y].Change();
        }
        if (y < mapSize - 1)
        {
            if (!cells[x, y+1].isEmpty())
                cells[x, y+1].Change();
        }
        if (y > 0)
        {
            if (!cells[x, y - 1].isEmpty())
                cells[x, y - 1].Change();
        }
        // Every placed cell moves the tutorial on one step, which highlights the next cell.
        TutorialController.Instance.Continue();
    }
}
