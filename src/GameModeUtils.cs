/*
 * Holds static game-mode and level-selection state that any script can share during a run.
 */
using System;

[Serializable]
public class GameModeUtils
{
	[NonSerialized]
	public static int game_mode;
	[NonSerialized]
	public static bool is_game_mode_window_selected;
	[NonSerialized]
	public static int level_selection_group_loaded;
}
