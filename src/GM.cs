/*
 * Holds the current game state and one static change event; Do_ChangeGameState notifies
 * subscribers before it updates GAMESTATE_CURRENT, so handlers still read the previous state
 * there.
 */
using UnityEngine;

public class GM
{
    public static GameState GAMESTATE_CURRENT = GameState.mainmenu;

    public class EM
    {
        public delegate void ChangeGameState(GameState _newState);
        public static event ChangeGameState OnChangedGameState;
        public static void Do_ChangeGameState(GameState _newState)
        {
            Debug.Log("New State " + _newState);
            if (OnChangedGameState != null)
            {
                OnChangedGameState(_newState);
            }

            GAMESTATE_CURRENT = _newState;
        }
    }

}
