using UnityEngine;

public class TruckSwitchManager : MonoBehaviour
{
    /// <summary>
    /// Static, so the vehicle chosen on the selection screen survives the loads into the level.
    /// </summary>
    public static int SELECTED_TRUCK = 0;
    public GameObject[] trucks;

    /// <summary>
    /// Only the chosen truck is switched on, so it is the one driven.
    /// </summary>
    void Awake()
    {
        for (int a = 0; a < trucks.Length; a++)
        {
            trucks[a].SetActive(a == SELECTED_TRUCK);
        }
    }
}
