/*
 * Declares an empty class with no members, state or behavior.
 */
namespace AirportNew.ImitationMainScenesLevelLoader
{
    public class MiniGamesAndImitationMainScenesLevelLoader
    {

    }
}
