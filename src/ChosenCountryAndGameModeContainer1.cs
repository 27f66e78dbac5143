/// <summary>
/// Static store for the chosen country and two-plus mode. SetCountry also saves the country in
/// PlayerPrefs under "CurrentCity". GetIndexNumberOfChosenCountry maps the nine listed names to
/// 0–8, and any other value, including null, to -1.
/// </summary>
public static class ChosenCountryAndGameModeContainer1
{
  public static string ChosenCountry => chosenCountry;

  public static bool IsTwoPlusChosen => isTwoPlusChosen;

  private static bool isTwoPlusChosen;
  private static string chosenCountry;

  public static void SetCountry(string country) { chosenCountry = country; UnityEngine.PlayerPrefs.SetString("CurrentCity", country); }
  public static void SetGameMode(bool mode) => isTwoPlusChosen = mode;

  public static int GetIndexNumberOfChosenCountry()
  {
    return (chosenCountry) switch
    {
      "Thailand" => 0,
      "SriLanka" => 1,
      "UnitedArabEmirates" => 2,
      "Egypt" => 3,
      "Cyprus" => 4,
      "Mexico" => 5,
      "Miami" => 6,
      "Holliwood" => 7,
      "Hawaii" => 8,
      _ => -1,
    };
  }
}
