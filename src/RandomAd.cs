/*
 * Shows a random AdList sprite on this Image whenever the static AdLoaded is false; clearing it
 * again picks a new ad on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class RandomAd : MonoBehaviour {

	public Sprite[] AdList;
	public static int AdNumber;
	int randomNumber;
	int nextValue;
	bool newValue;

	public static bool AdLoaded;

    void Start()
    {
        AdLoaded = false;


    }
	
	// Update is called once per frame
	void Update () {
	    if(!AdLoaded)
            loadAd();
	}
	void loadAd()
	{
		AdNumber = Random.Range (0, AdList.Length);
		gameObject.GetComponent<Image> ().overrideSprite = AdList [AdNumber];
		AdLoaded = true;

	}
}
