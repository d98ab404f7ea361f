/*
 * Serializable save record holding the total money, sixteen flags named p01 to p08 and b01 to b08,
 * and a colorChange flag.
 */
using UnityEngine;

[System.Serializable]
public class PlayerData
{
    public int totalMoney;
    public bool p01;
    public bool p02;
    public bool p03;
    public bool p04;
    public bool p05;
    public bool p06;
    public bool p07;
    public bool p08;
    public bool b01;
    public bool b02;
    public bool b03;
    public bool b04;
    public bool b05;
    public bool b06;
    public bool b07;
    public bool b08;
    public bool colorChange;
}
