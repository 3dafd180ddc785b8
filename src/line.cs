using UnityEngine;


public class line : MonoBehaviour {

	
	public Vector3 m_pos1;
	public Vector3 m_pos2;
	public Vector3 m_pos3;


	
	
	public float speed = 2;
	
	//Holds the line renderer
	private LineRenderer lr;
	
	
	//Holds counter value
	private float counter;
	
	//Holds positions of all points
	Vector3[] positions;
	
	// Use this for initialization
	void Start () {
		
		
		//Get the line rendere comp
		lr = GetComponent<LineRenderer> ();
		
		
		positions = new Vector3[3];
		positions [0] = m_pos1;
		positions [1] = m_pos2;
		positions [2] = m_pos3;
		
				
		RenderLine ();
		
	}
	
	    
	// Update is called once per frame
	void Update () {
		RenderLine ();
	}
	
	/// <summary>
	/// Called from Start and then every frame; each call advances counter by 0.1 / speed.
	/// </summary>
	void RenderLine()
	{
		float dist = 0;
		Vector3 dir = Vector3.zero;
		
		Vector3 midpoint = Vector3.zero;
		float dtm = 0;

		for (int i = 0; i < positions.Length-1; i++) {
			
			dist = Vector3.Distance(positions[i], positions[i+1]);
			
			dir = (positions[i+1]-positions[i]).normalized;
			
			midpoint = dtm*dir + positions[i];


		}	
		// With speed 2 each call adds 0.05, so dtm reaches the last segment's length after 20 calls.
		counter += .1f / speed;
		dtm = Mathf.Lerp (0, dist, counter);
		midpoint = dtm*dir + positions[positions.Length-2];
		lr.SetPosition (1, midpoint);
	}
}
