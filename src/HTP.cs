/*
 * Scene manager for the how-to-play screen: on Awake it registers itself with the view controller
 * and marks the level processed, and its back button returns to the previous view, or to sign-in
 * when that view was the splash screen.
 */
using UnityEngine;

public class HTP : GarsaVik.GarsaVikSceneManager
{
	
	void Awake()
	{
		ViewController.pInstance.GarsaVikSceneManager = this;
		IsLevelProcessed = true;
	}
	
	
	public override UpdateViewStatus UpdateView(ViewID view, object data)
	{
			
		return UpdateViewStatus.Complete;
	}
	
	public override void OnClickBackListener()   //Back Button Clicked
	{
		if (ViewController.pInstance.PrevoiusView==SylaTixtate.SplashScreen.SplashScreen)
		{
			ViewController.pInstance.LoadView(SylaTixtate.Login.SignIn);
			return;
		}
		ViewController.pInstance.LoadPreviousView();
	}

    public void OnClickHelpAndSupport()
    {
        string emailTemplate = PickitUtils.FormEmailTemplate("support@company.example", null, null);
        Application.OpenURL(emailTemplate);
    }
}
