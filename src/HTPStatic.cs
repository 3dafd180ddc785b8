/*
 * Pages through four how-to-play screens by horizontal swipe or by the chevron buttons. Update
 * reads touches and turns a long enough horizontal swipe into a SwipeScreen call. SwipeScreen
 * picks the outgoing and incoming screens, places the incoming one to the side and sets moveright
 * or moveleft. Update then slides both screens each frame until the incoming one arrives, snaps it
 * to the local origin and hides the outgoing one. A left swipe on the last screen opens sign-in.
 */
using UnityEngine;

public class HTPStatic : MonoBehaviour {

	public GameObject Screen1;
	public GameObject Screen2;
	public GameObject Screen3;
	public GameObject Screen4;

	bool isSwipe = false;
	Vector2 fingerStartPos = Vector2.zero;
	
	/// <summary>
	/// Minimum finger travel, in screen pixels, for a touch to count as a swipe.
	/// </summary>
	float minSwipeDist = 50.0f;
	bool isSwipeEnabled = true;
	bool moveright = false;
	bool moveleft = false;
	GameObject moveobject;
	GameObject moveobject0;
	Vector3 targetPosition;
	Vector3 targetPosition0;
	
	public AudioClip swipesound;
	
	
	/// <summary>
	/// Checks Screen2, Screen3 and Screen4 in that order and falls back to Screen1 when none of
	/// them is active.
	/// </summary>
	GameObject GetActiveScreen()
	{
		GameObject screen = Screen1;
		if(Screen2.activeSelf)
		{
			 screen = Screen2;
		}
		else if(Screen3.activeSelf)
		{
			screen = Screen3;
		}
		else if(Screen4.activeSelf)
		{
			screen = Screen4;
		}
		return screen;
	}
	
	/// <summary>
	/// Returns null for Screen4 or for any object that is not one of the four screens, so a forward
	/// swipe on the last page starts no slide.
	/// </summary>
	GameObject GetNextScreen(GameObject screen)
	{
		if(screen == null)
			return null;
		GameObject nextScreen = null;
		if (screen.Equals(Screen1))
		{
			nextScreen = Screen2;
		}
		if (screen.Equals(Screen2))
		{
			nextScreen = Screen3;
		}
		if (screen.Equals(Screen3))
		{
			nextScreen = Screen4;
		}
		
		return nextScreen;
	}

	/// <summary>
	/// Returns null for Screen1, so a backward swipe on the first page starts no slide.
	/// </summary>
	GameObject GetPreviousScreen(GameObject screen)
	{
		if(screen == null)
			return null;
		GameObject previousScreen = null;

		if (screen.Equals(Screen2))
		{
			previousScreen = Screen1;
		}
		if (screen.Equals(Screen3))
		{
			previousScreen = Screen2;
		}
		if (screen.Equals(Screen4))
		{
			previousScreen = Screen3;
		}
		
		return previousScreen;
	}

	void Update()
	{
		if(isSwipeEnabled)   //If swipe enabled
		{
			if(moveright)
			{
				float Speed = 3.0f;
				// Both screens move 3 world units per second along the normalized direction toward
				// their targets.
				Vector3 dir = targetPosition - moveobject.transform.position;
				dir.Normalize();
				moveobject.transform.Translate(dir.x * Speed * Time.deltaTime,
				                       dir.y * Speed * Time.deltaTime,
				                       dir.z * Speed * Time.deltaTime,
				                       Space.World);
				
				Vector3 dir0 = targetPosition0 - moveobject0.transform.position;
				dir0.Normalize();
				moveobject0.transform.Translate(dir0.x * Speed * Time.deltaTime,
				                       dir0.y * Speed * Time.deltaTime,
				                        dir0.z * Speed * Time.deltaTime,
				                        Space.World);
				// The slide ends once the incoming screen's local x passes targetPosition0.x minus
				// 40, e.g. 6.65 - 40 = -33.35 after starting at -655; it is then snapped to the
				// local origin and the outgoing screen is hidden.
				if(moveobject0.transform.localPosition.x >= (targetPosition0.x - 40.0f) )
				{
					moveobject0.transform.localPosition = new Vector3(0.0f , 0.0f, 0.0f);
					moveobject.SetActive(false);
					moveright = false;
				}	
			}
			else if(moveleft)
			{
				// Speed is negated and the direction is reversed, so both screens still move
				// toward their targets.
				float Speed = -3.0f;
				Vector3 dir = moveobject.transform.position - targetPosition;
				dir.Normalize();
				moveobject.transform.Translate(dir.x * Speed * Time.deltaTime,
				                       dir.y * Speed * Time.deltaTime,
				                       dir.z * Speed * Time.deltaTime,
				                       Space.World);
				
				Vector3 dir0 = moveobject0.transform.position - targetPosition0;
				dir0.Normalize();
				moveobject0.transform.Translate(dir0.x * Speed * Time.deltaTime,
				                       dir0.y * Speed * Time.deltaTime,
				                        dir0.z * Speed * Time.deltaTime,
				                        Space.World);
				if(moveobject0.transform.localPosition.x <= (targetPosition0.x + 40.0f) )
				{
					moveobject0.transform.localPosition = new Vector3(0.0f , 0.0f, 0.0f);
					moveobject.SetActive(false);
					moveleft = false;
				}	
			}


			// Touches are read in the same frame as the slide, but SwipeScreen ignores new swipes
			// until moveright and moveleft are both false.
			if(Input.touchCount > 0)
			{
				foreach(Touch touch in Input.touches) 
				{
					switch (touch.phase)
					{
					case TouchPhase.Began:
						isSwipe = true;
						fingerStartPos = touch.position;
						break;
					case TouchPhase.Canceled:
						
						// Report that the touch has been canceled
						
						isSwipe = false;
						
						break;
					case TouchPhase.Ended:

						// Example: a touch from (100, 200) to (40, 210) travels about 60.8 pixels,
						// more than 50, and is mostly horizontal with negative x, so it calls
						// SwipeScreen(false); mostly vertical swipes give x = 0 and are ignored.
						float gestureDistance = (touch.position - fingerStartPos).magnitude;
						
						if (isSwipe && gestureDistance > minSwipeDist)
						{
							Vector2 direction = touch.position - fingerStartPos;
							Vector2 swipeType = Vector2.zero;
							
							if (Mathf.Abs(direction.x) > Mathf.Abs(direction.y))
							{
								swipeType = Vector2.right * Mathf.Sign(direction.x);
							}
							else
							{
								swipeType = Vector2.up *  Mathf.Sign(direction.y);
							}
							
							if(swipeType.x > 0.0f)
							{
								SwipeScreen(true);
							}
							else if(swipeType.x < 0.0f)
							{
								SwipeScreen(false);
							}
						}
						break;
					} 		
				}
			}
		}
	}
	
	void SwipeScreen(bool isRight)
	{
		if(moveright || moveleft)
			return;
		GameObject currentScreen =  GetActiveScreen();

		// Sign-in loads on a left swipe from Screen4; GetNextScreen then returns null for Screen4,
		// so no slide starts.
		if (!isRight && currentScreen == Screen4) {
			ViewController.pInstance.LoadView(SylaTixtate.Login.SignIn);
		}
		
		if(currentScreen == null)
			return;
		if(isRight)
		{
			// A rightward swipe brings in the previous screen from local x -655 while the current
			// one slides out to the right.
			GameObject nextScreen = GetPreviousScreen(currentScreen);
			if(nextScreen != null)
			{
				targetPosition = new Vector3(655.0f, 0.0f, 0.0f);
				targetPosition0 = new Vector3(6.65f, 0.0f, 0.0f);
				moveobject = currentScreen;
				nextScreen.SetActive(true);
				nextScreen.transform.localPosition = new Vector3(-655.0f, 0.0f, 0.0f);
				moveobject0 = nextScreen;
				
				moveright = true;
				
				// Needs an AudioSource on this same object.
				GetComponent<AudioSource>().clip = swipesound;
				GetComponent<AudioSource>().Play();
			}
		}
		else
		{
			GameObject prevScreen = GetNextScreen(currentScreen);
			if(prevScreen != null)
			{
				targetPosition = new Vector3(-655.0f, 0.0f, 0.0f);
				targetPosition0 = new Vector3(-6.65f, 0.0f, 0.0f);
				moveobject = currentScreen;
				prevScreen.SetActive(true);
				prevScreen.transform.localPosition = new Vector3(655.0f, 0.0f, 0.0f);

				moveobject0 = prevScreen;
				
				moveleft = true;
				
				GetComponent<AudioSource>().clip = swipesound;
				GetComponent<AudioSource>().Play();
			}
		}
		
	}
	
	
	/// <summary>
	/// The left chevron acts like a rightward swipe and shows the previous screen.
	/// </summary>
	public void Screen1LeftChevronClicked()
	{
		SwipeScreen(true);
	}
	
	public void Screen1RightChevronClicked()
	{
		SwipeScreen(false);
	}
}
