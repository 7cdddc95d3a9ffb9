using UnityEngine;

/// <summary>
/// The upgrade menu; PlayerController only holds a field of this type.
/// </summary>
public class SP_upgradeMenu : MonoBehaviour {
}
