/*
 * Enum of developer-scene prompt kinds: two scale prompts and one path prompt.
 */
namespace AirPortNew.DeveloperScene {
    public enum TypeOfPrompt {
        CLOUD_SCALE,
        TICKET_SCALE,
        TICKET_PATH
    }    
}
