using UnityEngine;

/// <summary>
/// PlayerController only holds a field of this type (lanridor).
/// </summary>
public class GBNHZshow : MonoBehaviour {
}
