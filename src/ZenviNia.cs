using UnityEngine;

/// <summary>
/// The levels' settings, one entry a level, set in the scene.
/// </summary>
public class ZenviNia : MonoBehaviour
{
    public string[] levelObjectives;
    public float[] levelTimes;
}
