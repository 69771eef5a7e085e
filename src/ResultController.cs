/*
 * Shows the current level number as two digit sprites, with a leading zero below 10.
 */
using UnityEngine;

public class ResultController : MonoBehaviour {
    public SpriteRenderer firstNumber;
    public SpriteRenderer secondNumber;
    public Sprite[] numbers;

    void Start () {
        //Fills level number after victory
        if (GameController.GetLevel() < 10)
        {
            firstNumber.sprite = numbers[0];
            secondNumber.sprite = numbers[GameController.GetLevel()];
        }
        else
        {
            // Splits the level into tens and units, e.g. level 23 gives (23 - 3) / 10 = 2 and 23 %
            // 10 = 3.
            firstNumber.sprite = numbers[(GameController.GetLevel() - GameController.GetLevel() % 10) / 10];
            secondNumber.sprite = numbers[GameController.GetLevel() % 10];
        }
    }
}
