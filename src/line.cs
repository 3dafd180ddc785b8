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
		
		
	}
	
	/// <summary>
	/// Called once from Start, so counter only gets one step of 0.1 / speed.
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
			
			// Uses dtm from the previous iteration, which stays 0 here, so midpoint is the start
			// of the last segment.
			midpoint = dtm*dir + positions[i];


		}	
		// With speed 2 this is 0.05, so dtm is 5% of the last segment's length.
		counter += .1f / speed;
		dtm = Mathf.Lerp (0, dist, counter);
		lr.SetPosition (1, midpoint);
	}
}
