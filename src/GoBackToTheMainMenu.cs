/*
 * Plays a click sound on tap. Only when the current scene is Game1Remade does it also raise the
 * event that makes DragBagsController switch to the menu; in any other scene the tap only plays
 * the sound.
 */
using FenveFen;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
///     Class Handle Go Back To Menu Button Logic
/// </summary>
public class GoBackToTheMainMenu : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        SoundManager.Instanse.SoundPlay("OtherButton");
        LogicOfLoadingTpTheMenu();
    }

    private void LogicOfLoadingTpTheMenu()
    {
        if (SceneLoader.Instance.GetCurrentScene() == Scenes.Game1Remade)
        {
            EventsManager.Instance.TriggerEvent("DragBagsController->LoadingMenuLevel");
        }
    }
}
