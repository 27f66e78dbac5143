/*
 * How many mini-games the airport trip holds: a game that raises scenes_games_complete to this
 * number also raises scenes_after_complete.
 */
public static class MinigamesLoader
{
	public static int CurrentGamesAmount = 10;
}
