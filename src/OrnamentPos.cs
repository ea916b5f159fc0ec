/*
 * Places two ornament parts on a car at Start from hand-tuned tables. orIdx picks the table set (4
 * or 6), and the parent RGKCar_Setup's carIndex is remapped through carMap to a row. Each row
 * holds six floats, three for part1 and three for part2, in both the position and the euler table.
 */
using UnityEngine;

public class OrnamentPos : MonoBehaviour {
	public Transform part1;
	public Transform part2;
	//	part1 : f,u,r 
	//	part2 : b,l,d
	//1       2       3       4       5       6       7       8
	
	//前向   后向   左向   右向   左上   右上   左下   右下
	int[] carMap = {1,3,2,5,6,4,7,8};
	public int orIdx = 4;
	float[] or4Pos = {
		0.01f,0.16f,	-0.48f,						-0.34f,-0.47f,  1.01f,
		0.02f,0.16f,	-0.48f,						-0.46f,-0.48f,  0.84f,
		0.02f,0.16f,    -0.48f,						-0.2f,-0.12f,  0.26f,
		0.02f,0.16f,	-0.48f,						-0.34f,-0.43f,  -0.02f,
		0.02f,0.05f,	-0.48f,						-0.19f,-0.39f,  -0.25f,
		0.02f,0.05f,	-0.48f,						-0.35f,-0.78f,  0.5f,
		0.02f,0.05f,	-0.48f,						-0.31f,-0.32f,  0.55f,
		0.02f,0.05f,	-0.48f,						-0.41f,-0.49f,  0f
	};
	
	float[] or4Euler = {
		0f,0f,0f,				0f,0f,0f,
		0f,0f,0f,				-17.74f,0f,0f,
		0f,0f,0f,				-22.73f,18.4f,-12.54f,
		0f,0f,0f,				-9.66f,12.23f,-2.61f,
		0f,0f,0f,				-9.66f,-0.39f,-2.61f,
		0f,0f,0f,				-22.27f,11.16f,-5.92f,
		0f,0f,0f,				-22.27f,11.16f,-5.92f,
		0f,0f,0f,				-22.27f,11.16f,-5.92f
	};
	
	float[] or6Pos = {
		-0.95f,0.72f,0.44f,					0.97f,0.74f,1.2f,
		-0.72f,0.72f,0.44f,					0.85f,0.74f,1.2f,
		-0.72f,0.72f,0.59f,					0.6f,0.94f,0.97f,
		-0.88f,1.14f,1.03f,					0.66f,0.76f,0.97f,
		-0.69f,0.76f,0.96f,					0.71f,0.76f,0.97f,
		-1.14f,0.75f,0.76f,					0.66f,0.76f,0.97f,
		-1.18f,0.76f,0.96f,					0.71f,0.76f,0.97f,
		-1.01f,0.74f,0.96f,					0.71f,0.76f,0.97f
	};
	
	float[] or6Euler = {
		0f,0f,0f,					0f,0f,0f,
		0f,0f,0f,					0f,0f,0f,
		3.07f,15.49f,-11.89f,		0f,0f,0f,
		3.17f,13.79f,8.24f,			0f,0f,0f,
		3.23f,6.83f,0.32f,			0f,0f,0f,
		-0.09f,1.25f,-12.16f,		0f,0f,0f,
		-0.09f,1.25f,-12.16f,		0f,0f,0f,
		3.46f,-0.59f,-6.14f,		0f,0f,0f
	};
		
	void Start () {
		float[] postionArr = null;
		float[] eulerArr = null;
		
		if(orIdx == 4){
			postionArr = or4Pos;
			eulerArr = or4Euler;
		}else if(orIdx==6){
			postionArr = or6Pos;
			eulerArr = or6Euler;
		}
		
		// carIndex must be 0 to 7 to index carMap.
		int idx = this.transform.GetComponentInParent<RGKCar_Setup>().carIndex;
		// e.g. carIndex 2 maps to carMap value 2, row 1, so part1 reads elements 6 to 8 and part2
		// elements 9 to 11.
		idx = carMap[idx]-1;
		part1.localPosition = new Vector3(postionArr[idx*6+0],postionArr[idx*6+1],postionArr[idx*6+2]);
		part2.localPosition = new Vector3(postionArr[idx*6+3],postionArr[idx*6+4],postionArr[idx*6+5]);
		part1.localEulerAngles = new Vector3(eulerArr[idx*6+0],eulerArr[idx*6+1],eulerArr[idx*6+2]);
		part2.localEulerAngles = new Vector3(eulerArr[idx*6+3],eulerArr[idx*6+4],eulerArr[idx*6+5]);
	}
}
