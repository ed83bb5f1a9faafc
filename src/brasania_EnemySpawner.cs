/*
 * Keeps a fixed pool of enemy instances and activates them at random intervals during gameplay.
 * Awake subscribes to game-state changes, publishes the static instance and starts a coroutine.
 * That coroutine builds the pool one object per frame, then loops forever, spawning after a random
 * wait while in game_play and polling each second otherwise. Going to the main menu deactivates
 * the whole pool, and each disabled enemy is at once replaced by a spawn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class brasania_EnemySpawner : MonoBehaviour {

    private static brasania_EnemySpawner m_Instance = null;
    public GameObject m_PFB_Enemy = null;
    public GameObject[] m_EnemiePool; 
    public bool m_DidCreate; 
    public int m_MaxEnemies = 10;

    public float m_Radius = 10;
    public float m_MaxWaitTime = 3f;
    public float m_MinWaitTime = 1f;

    /// <summary>
    /// Holds the last random wait drawn; it stays infinite until the first gameplay wait.
    /// </summary>
    public float m_CurrentTimer = Mathf.Infinity;

    public static brasania_EnemySpawner Instance {
        get {
            return m_Instance;
        }
    }

    private void OnDestroy() {
        GM.EM.OnChangedGameState -= HandleOnChangedGameState;
    }
    private void Awake( ) {
        GM.EM.OnChangedGameState += HandleOnChangedGameState;
        m_Instance = this;
        StartCoroutine(createPool());
    }

    private void HandleOnChangedGameState(GameState _newState) {
        if (_newState == GameState.mainmenu) {
            disableAll();
        }
    }

    private void Start() {
    }

    private IEnumerator createPool() {
        m_EnemiePool = new GameObject[m_MaxEnemies];

        for (int i = 0; i < m_MaxEnemies; i++) {
            m_EnemiePool[i] = Instantiate(m_PFB_Enemy);
            m_EnemiePool[i].SetActive(false);
            m_EnemiePool[i].transform.SetParent(transform);
            yield return null;
        }

        m_DidCreate = true;
        while (true) {
            if (GM.GAMESTATE_CURRENT != GameState.game_play) {
                yield return new WaitForSeconds(1);
            } else {
                m_CurrentTimer = Random.Range(m_MinWaitTime, m_MaxWaitTime);
                yield return new WaitForSeconds(m_CurrentTimer);
                SpawnEnemy();
            }
        }
    }

    private void disableAll() {
        // The pool is filled over several frames, so a menu change before it is complete skips the
        // reset.
        if (!m_DidCreate)
            return;

        for (int i = 0; i < m_MaxEnemies; i++) {
            m_EnemiePool[i].SetActive(false);
        }
    }

    public void SpawnEnemy() {

        // Only the first inactive slot is used; with all m_MaxEnemies active, nothing spawns.
        for (int i = 0; i < m_MaxEnemies; i++) {
            if (m_EnemiePool[i].activeSelf == false) {
                m_EnemiePool[i].SetActive(true);
                Vector3 randomPos = Random.insideUnitSphere * m_Radius;
                // Fixing y at -1 puts spawns on a flat disc of radius m_Radius around the world
                // origin, not around this spawner.
                randomPos.y = -1;
                m_EnemiePool[i].transform.position = randomPos;
                break;
            }
        }

    }

    public void DisableEnemy ( GameObject _go, bool _PlayerKilled ) {
        if (_PlayerKilled) {
            brasania_PSPool.Instance.CreatePS(_go.transform.position);

            if (Application.isEditor) {
                Debug.Break();
            }
        }
        _go.SetActive(false);
        SpawnEnemy();
    }

    void OnDrawGizmos( ) {

        Gizmos.DrawWireSphere(transform.position, m_Radius);

    }
}
