using UnityEngine;


public class line21 : MonoBehaviour {


	public Vector3 m_pos1;
	public Vector3 m_pos2;
	public Vector3 m_pos3;



	private LineRenderer lr;


	private Vector3 m_ori;
	private Vector3 m_des;
	private Vector3 m_cp;
	private Vector3[] points;


	public float speed = 6;
	private float dist;
	private float counter;
	private float x;

	private float counter2;

	// Use this for initialization
	void Start () 
	{
		lr = GetComponent<LineRenderer> ();

		points = new Vector3[3];
		points[0] = m_pos1;
		points[1] = m_pos2;
		points[2] = m_pos3;

		m_des = points [1];

		m_ori = points [0];
		
		lr.SetPosition (0, m_ori);

		dist = Vector3.Distance(m_ori, m_des);
	
	}
	
	// Update is called once per frame
	void Update () 
	{

	 	// Phase one extends point 1 until it equals the target exactly; Lerp clamps counter at 1,
	 	// so after about 60 frames at speed 6 it does.
	 	if(m_cp != m_des)
		{
			counter += .1f / speed;		      //increment speed in per sec
			x = Mathf.Lerp (0, dist, counter);	//interpolation
			Vector3 ori = m_ori;				//start position
			Vector3 des = m_des;				//end position
			m_cp = x * Vector3.Normalize (des - ori) + ori; //current pos of the point along the vector
		
			lr.SetPosition (1, m_cp);
		}
	
		else
		{
			counter2 += .1f/speed;
			m_ori = points[1];
			m_des = points[2];
			dist = Vector3.Distance(m_ori, m_des);
			// Lerp from 0 means the second segment starts at point 1, then
			// reaches point 2 once counter2 hits 1.
			x = Mathf.Lerp (0, dist, counter2);
			Debug.Log ("dist="+dist);		
			m_cp = x * Vector3.Normalize (m_des - m_ori) + m_ori;
			Debug.Log ("cp2="+m_cp);

			lr.SetPosition (2, m_cp);

		}
	
	
	
	
		
	}

	
}
