using UnityEngine;

public class textureOffset : MonoBehaviour {
    public Renderer rend;
    public float scrollSpeed=0.01f;
	// Use this for initialization
	void Start () {
        rend = GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {
        // The offset grows without bound; at the default speed it moves one full texture width
        // every 100 s.
        float offset = Time.time * scrollSpeed;
        rend.material.SetTextureOffset("_MainTex", new Vector2(-offset,0));
	}
}
