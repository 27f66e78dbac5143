/// <summary>
/// Counter of played games for the running process; it starts at zero, and only PlayedGameIncrement
/// changes it.
/// </summary>
public static class HowManyGamesTwoWePlayed1
{
  public static int CountOfGames => countOfGames;

  private static int countOfGames = 0;

  public static void PlayedGameIncrement() => countOfGames++;
}
