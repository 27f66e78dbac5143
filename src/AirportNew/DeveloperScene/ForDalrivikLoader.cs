/*
 * The prompt kind the developer scene picks for the ticket prompts (TICKET_PATH: along the path,
 * otherwise scaling).
 */
namespace AirPortNew.DeveloperScene {
    public static class ForDalrivikLoader {
        public static TypeOfPrompt CRUTCH_TMP;
    }
}
