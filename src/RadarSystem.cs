using UnityEngine;

/// <summary>
/// The player's radar. MainScript switches it off while the HUD is hidden.
/// </summary>
public class RadarSystem : MonoBehaviour {
}
