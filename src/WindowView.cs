/*
 * Base view whose Show activates its object and all its children.
 */
using UnityEngine;

public class WindowView : MonoBehaviour {
	public virtual void Show(){
		gameObject.SetActiveRecursively(true);
	}
}
