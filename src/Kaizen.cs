using UnityEngine;

/// <summary>
/// The player's saved cash; the ads are in the other half of this class.
/// </summary>
public static partial class Kaizen
{
    /// <summary>
    /// Read and written through the PlayerPrefs key "PLAYER_CASH", so it outlives the scene.
    /// </summary>
    public static int PLAYER_CASH
    {
        get { return PlayerPrefs.GetInt("PLAYER_CASH"); }
        set { PlayerPrefs.SetInt("PLAYER_CASH", value); }
    }
}
