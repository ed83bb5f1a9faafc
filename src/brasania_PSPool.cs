/*
 * Keeps a fixed pool of particle-effect objects, made from a prefab by a coroutine started in
 * Start and reached through the static Instance. CreatePS activates the first inactive pooled
 * object and moves it to the given position flattened onto y = 0. If every pooled object is
 * active, the request is dropped.
 */
using UnityEngine;
using System.Collections;

public class brasania_PSPool : MonoBehaviour
{
    public GameObject m_PFB_PS;
    public GameObject[] m_PSPool;
    static brasania_PSPool m_Instance;
    public AudioClip m_AudioClip;
    public int m_MaxItems = 5;

    public static brasania_PSPool Instance
    {
        get{
            return m_Instance;
        }
    }

    void Awake()
    {
        m_Instance = this;
    }

	void Start ()
    {
        StartCoroutine(createPool());
	}

    /// <summary>
    /// Nothing in this class deactivates pooled objects, so they return to the pool only when
    /// something else switches them off.
    /// </summary>
    public void CreatePS(Vector3 _pos)
    {
        for (int i = 0; i < m_MaxItems; i++)
        {
            if (m_PSPool[i].activeSelf == false)
            {
                m_PSPool[i].SetActive(true);
                Vector3 ComPos = _pos;
                ComPos.y = 0f;
                m_PSPool[i].transform.position = ComPos;
                return;
            }
        }
    }

    IEnumerator createPool()
    {
        // The yield creates one object per frame, so the pool is complete only m_MaxItems frames
        // after Start.
        m_PSPool = new GameObject[m_MaxItems];
        for (int i = 0; i < m_MaxItems; i++)
        {
            m_PSPool[i] = GameObject.Instantiate(m_PFB_PS);
            m_PSPool[i].SetActive(false);
            m_PSPool[i].transform.SetParent(transform);
            yield return null;
        }
    }
}
