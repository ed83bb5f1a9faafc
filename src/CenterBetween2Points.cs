/*
 * Each frame, moves this object to the midpoint of two target transforms and, in the editor, marks
 * that midpoint with a wire sphere.
 */
using UnityEngine;

public class CenterBetween2Points : MonoBehaviour
{
	public Transform m_Target1;
	public Transform m_Target2;

	Transform m_Transform;

	public CenterBetween2Points () {}

	void Awake ()
	{
		m_Transform = transform;
	}

	void Start ()
	{

	}

	void Update ()
	{
		// Lerp at 0.5 gives the midpoint, e.g. targets at x=0 and x=4 place this object at x=2.
		m_Transform.position = Vector3.Lerp (m_Target1.position, m_Target2.position, 0.5f);
	}

	void OnDrawGizmos ()
	{
		// Gizmos draw only when both targets are assigned.
		if (m_Target1 != null && m_Target2 != null)
		{
			Vector3 middlePoint = Vector3.Lerp (m_Target1.position, m_Target2.position, 0.5f);
			Gizmos.DrawWireSphere (middlePoint, 1f);
		}
	}
}
