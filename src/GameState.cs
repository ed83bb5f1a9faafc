/*
 * Game flow states, held in GM.GAMESTATE_CURRENT and passed to OnChangedGameState handlers.
 */
using UnityEngine;

public enum GameState
{
	init,
	excludeself,
	mainmenu_loading,
	mainmenu,
	mainmenu_settings,
	mainmenu_store,
	mainmenu_tutorial,
	mainmenu_groupselection,
	mainmenu_levelselection,
	game_start,
	game_play,
	game_correct,
	game_fail,
	game_end,
	hintsadded,
	mainmenu_upgrades
}
