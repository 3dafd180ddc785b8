using UnityEngine;

public class PlayfieldTypePagination : MonoBehaviour 
{
    public GameObject _sprtPageOn;

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    /// <summary>
    /// Write-only switch that shows or hides the "current page" sprite.
    /// </summary>
    public bool EnableIndication
    {
        set
        {
            _sprtPageOn.SetActive(value);
        }
    }
}
