// Stand-in for the NGUI widget library (not NGUI's code): the widgets, tweens and list that the
// game's views call. Nothing is drawn; a widget keeps what it would show.
using System;
using UnityEngine;

public class UISprite : MonoBehaviour {
	public string spriteName;
	public float fillAmount = 1;
	public int width = 100, height = 100;
}

public class UILabel : MonoBehaviour {
	public string text;
}

public class UITexture : MonoBehaviour {}

public class UISlider : MonoBehaviour {
	public float value;
}

/// <summary>
/// Plays a factor from 0 to 1 over duration seconds while enabled.
/// </summary>
public class UITweener : MonoBehaviour {
	public float duration = 1, factor;

	public void ResetToBeginning(){
		factor = 0;
	}

	public void PlayForward(){
		enabled = true;
	}

	void Update(){
		factor = Mathf.Clamp01(factor + Time.deltaTime / duration);
		if(factor >= 1) enabled = false;
	}
}

public class TweenAlpha : UITweener {}

public class BetterList<T> {
	public T[] buffer = new T[8];
	public int size;

	public void Add(T item){
		if(size == buffer.Length) Array.Resize(ref buffer, size * 2);
		buffer[size++] = item;
	}

	public void Clear(){
		size = 0;
	}
}
