/*
 * Serializable value pairing three sprite arrays and a three-dimensional int array of indexes with
 * a total score; the constructor stores each argument in its matching field.
 */
using UnityEngine;

[System.Serializable]
public struct PlayerHiScore
{
    public Sprite[] Initial1;
    public Sprite[] Initial2;
    public Sprite[] Initial3;

    public int[,,] InitialIndexes;

    public int TotalScore;

    public PlayerHiScore(Sprite[] initial1, Sprite[] initial2, Sprite[] initial3, 
        int[,,] initialIndex, int totalScore)
    {
        Initial1 = initial1;
        Initial2 = initial2;
        Initial3 = initial3;
        InitialIndexes = initialIndex;
        TotalScore = totalScore;
    }
}
