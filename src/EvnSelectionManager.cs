using UnityEngine;

public class EvnSelectionManager : MonoBehaviour
{
    /// <summary>
    /// The chosen environment: 1 opens "main", anything else "mainOff".
    /// </summary>
    public static int EVN_NUMBER = 0;
}
