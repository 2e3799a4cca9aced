using UnityEngine;

/// <summary>
/// Marks the root of a prefab, so that fields can name a prefab of a kind (a list item, a panel)
/// and instantiate its gameObject.
/// </summary>
public class Prefab : MonoBehaviour
{
}
