/*
 * Lazily created single shared instance of game values; as a plain class held in a static field it
 * outlives scene loads. HB_Drag_Item writes Part_Val and Bunty_Val.
 */
using UnityEngine;

public class GameManager
{

    private static GameManager instance;

    public int Liner = 3, Cream = 4, CupCake = 2, Part_Val;
    public bool check = false;
    public int Bunty_Val;
    public bool TopingActive = false;
    public bool complete_check1;
    public Vector3 old_pos;
    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }
    private GameManager()
    {

    }
}
