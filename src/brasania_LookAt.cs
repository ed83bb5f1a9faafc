/*
 * Turns this object every frame so its forward axis points at a target's position.
 */
using UnityEngine;

public class brasania_LookAt : MonoBehaviour {
    public Transform m_Target;
    Transform m_transform;
	// Use this for initialization
	void Awake () {
        m_transform = GetComponent<Transform>();
	}
	
	void Start () {
	
	}

    /// <summary>
    /// Runs after Update, so it aims at where the target is this frame. With no target set, the
    /// rotation is left unchanged.
    /// </summary>
    void LateUpdate()
    {
        if (m_transform == null)
        {
            return;
        }

        if (m_Target == null)
        {
            return;
        }

        m_transform.LookAt(m_Target.position);
    }
}
