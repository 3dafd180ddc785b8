using UnityEngine;
using GarsaVik.HTTPService;

public class StartDemoHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void OnClickPlayDemo()
	{
		// This flag is set only here and is never cleared in these files, so demo mode continues
		// after the demo.
		Constants.IsDemoGamePlay = true;
		
		ViewController.pInstance.LoadViewWithRequest.LoadActiveGames("PLAYBYPLAY",true);
	}

	/// <summary>
	/// Raises the click cancel event.
	/// </summary>
	public void OnClickSkipDemo()
	{
        // Skipping loads the same view, just without setting the demo flag.
        ViewController.pInstance.LoadViewWithRequest.LoadActiveGames("PLAYBYPLAY",true);
	}

}
