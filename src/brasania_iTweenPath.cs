using UnityEngine;

public class brasania_iTweenPath : MonoBehaviour
{
	public Transform [] m_PathPoints;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnDrawGizmos ()
	{
		if(m_PathPoints == null)
		{
			return;
		}
		
		// Drawing needs at least two points; a null or shorter array draws nothing.
		if(m_PathPoints.Length < 2)
		{
			return;
		}
		
		iTween.DrawPathGizmos(m_PathPoints);
	}
}
