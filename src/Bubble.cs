using UnityEngine;

/// <summary>
/// A bubble on the board; IBubbleBoard names the type only.
/// </summary>
public class Bubble : MonoBehaviour {
}
