/*
 * Swaps the renderer's main texture to carDieTexture on CarDie and puts the saved one back on
 * CarRespawn, so CarDie must come first.
 */
using UnityEngine;

public class ChangeCarDieTexture : MonoBehaviour {
	
	public Texture carDieTexture;
	
	private Texture carNormalTexture;
	public void CarDie(){
		carNormalTexture = renderer.material.mainTexture;
		renderer.material.mainTexture = carDieTexture;
	}
	
	public void CarRespawn(){
		renderer.material.mainTexture = carNormalTexture;
	}
}
