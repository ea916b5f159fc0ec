using UnityEngine;

/// <summary>
/// The HUD's stick: NGUI's drag moves position within the unit circle, releasing recentres it.
/// </summary>
public class JoystickController : MonoBehaviour {
	public float radius = 100;
	public Vector2 position;

	void OnDrag(Vector2 delta){
		position = position + delta/radius;
		if(position.magnitude>1) position = position/position.magnitude;
	}

	void OnPress(bool isPressed){
		if(!isPressed) position = Vector2.zero;
	}

	public void SetVisible(bool visible){
		gameObject.SetActiveRecursively(visible);
	}
}
