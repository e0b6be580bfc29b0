using UnityEngine;

/// <summary>
/// Button handler that opens a store listing.
/// </summary>
public class btnBanner : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void BTNBanner(){
		// A market: link is handled only where an app store claims that scheme.
		Application.OpenURL ("market://details?q=pname:com.renrelia.neanderthal/");
	}
}
