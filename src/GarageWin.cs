using UnityEngine;

public class GarageWin : MonoBehaviour {
	public GarageView view;
	public int itemIndex;

	/// <summary>
	/// Steps back (left) or forward through the items, wrapping, and shows only that one.
	/// </summary>
	public void ChangeItem(bool left){
		int n = view.itemsCollects.Length;
		itemIndex = (itemIndex + (left?n-1:1)) % n;
		for(int i=0;i<n;i++){
			view.itemsCollects[i].gameObject.SetActiveRecursively(i==itemIndex);
		}
	}
}
