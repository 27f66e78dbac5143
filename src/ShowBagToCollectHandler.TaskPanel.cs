/*
 * The rest of the task panel: a tap on it (or five seconds) hides it and hands the bags to the player,
 * in 2+ mode also starting the shake hints; "SetActiveTask" shows it again for the next look or round.
 */
public partial class ShowBagToCollectHandler
{
    private void LogicWhenClickOnTaskPanel()
    {
        isTaskPanelHide = true;

        if (isTwoPlusChosen)
        {
            SetNoActiveTwoPlus();
            EventsManager.Instance.TriggerEvent("DragBagsController->StartCoroutineTwoPlus");
        }
        else
        {
            SetNoActive();
        }
    }

    private void SetActive()
    {
        timer = 0;
        isTaskPanelHide = false;
        EventsManager.Instance.TriggerEvent("DisableCol");
        gameObject.SetActive(true);
    }
}
