/*
 * Swaps the renderer's main texture through the array in order, each shown changeInterval seconds,
 * looping by game time.
 */
using UnityEngine;

public class ChangeTexture : MonoBehaviour {
	
	public Texture[] textures;
	public float changeInterval = 0.33F;
	
	void Start() {
		
	}
	
	void Update() {
		if(textures.Length == 0)
			return;

		int index = Mathf.FloorToInt(Time.time / changeInterval);
		index = index % textures.Length;
		
		GetComponent<Renderer>().material.mainTexture = textures[index];
	}
}
