/*
 * Static fields shared across scenes. LevelMapStarsLoader reads PuzzleTypeJS to choose how it
 * remaps level numbers.
 */
using System;

[Serializable]
public class GameModeUtils2
{
	[NonSerialized]
	public static float rate_btn_flag;
	[NonSerialized]
	public static int PuzzleTypeJS;

	public GameModeUtils2 ()
	{
	}
}
