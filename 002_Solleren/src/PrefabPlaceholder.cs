/*
 * Replaces its own GameObject with an instance of the assigned prefab and then destroys itself.
 * The instance takes over the placeholder's parent, name, local position, rotation, scale and
 * active state. Creation happens in Awake, when Prefab is set, or on first use of Get or Instance,
 * and at most once.
 */
using UnityEngine;


/// <summary>
/// Blender等でPrefab変数を扱うためのPlaceholder
/// </summary>
public class PrefabPlaceholder : MonoBehaviour
{
	[SerializeField] private Prefab prefab;
	private GameObject prefabInstance;

	public Prefab Prefab {
		get { return this.prefab; }
		set {
			this.prefab = value;
			CreateInstance();
		}
	}
	public PrefabPlaceholder Instance {
		get { return this.PrefabInstance.GetComponent<PrefabPlaceholder>(); }
	}

	private GameObject PrefabInstance {
		get {
			if (this.prefabInstance == null) {
				CreateInstance();
			}
			return this.prefabInstance;
		}
	}

    void Awake()
    {
		CreateInstance();
    }

	public T Get<T>() where T : Component {
		return this.PrefabInstance.GetComponent<T>();
	}

	private void CreateInstance() {
		// Creates nothing without a prefab or once an instance exists, so a later Prefab
		// assignment keeps the existing instance.
		if ((this.prefab == null) || (this.prefab.gameObject == null) || (this.prefabInstance != null)) return;

        prefabInstance = Instantiate(this.prefab.gameObject) as GameObject;
        if (this.prefabInstance != null) {
			// The copy gets its own placeholder pointing at itself; its prefab is unset, so it
			// never spawns anything, and Get on it returns its own components.
			this.prefabInstance.AddComponent<PrefabPlaceholder>();
            this.prefabInstance.GetComponent<PrefabPlaceholder>().prefabInstance = this.prefabInstance;
			this.prefabInstance.transform.parent = this.gameObject.transform.parent;
			this.prefabInstance.name = this.gameObject.name;
			this.prefabInstance.transform.localPosition = this.gameObject.transform.localPosition;
			this.prefabInstance.transform.localRotation = this.gameObject.transform.localRotation;
			this.prefabInstance.transform.localScale = this.gameObject.transform.localScale;
			Utility.SetActiveSelf(this.prefabInstance, Utility.IsActive(this.gameObject));
			Destroy(this.gameObject);
		}
	}
}
