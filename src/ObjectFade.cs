using UnityEngine;
using UnityEngine.SceneManagement;
public class ObjectFade : MonoBehaviour {
    // Use this for initialization


    void Start () {
       
	}
	
	// Update is called once per frame
	void Update () {

            // The loop has no body, so nothing happens each frame.
            for (int i=0; i<transform.childCount; i++)
            {
            }



    }
}
