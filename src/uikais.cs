using UnityEngine;
[System.Serializable]


// The start menu's choices: the car, the body colours and the level.
public class uikais : MonoBehaviour
{
    public static int cepz = 1;
    public static int yanseaa = 1;
    public static int yanseab = 1;
    public static int yanseb = 1;
    public static int yansec = 1;
    public static int yanseda = 1;
    public static int yansedb = 1;
    public static int xuangs = 1;
}
