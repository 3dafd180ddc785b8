/*
 * Toggles the attached UISprite between horizontal and vertical flip on each GetFlips call; any
 * other flip state becomes horizontal.
 */
using UnityEngine;

public class notifications : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

    public void GetFlips()
    {
        UISprite sprite = gameObject.GetComponent<UISprite>();
        if(sprite.flip == UIBasicSprite.Flip.Horizontally)
        {
            sprite.flip = UIBasicSprite.Flip.Vertically;
        }
        else
        {
            sprite.flip = UIBasicSprite.Flip.Horizontally;
        }

    }
}
