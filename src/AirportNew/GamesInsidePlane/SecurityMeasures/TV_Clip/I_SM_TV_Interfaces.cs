/*
 * Declares the contracts for the TV safety clip. A dialog controller receives the sound manager
 * and the icons controller through two init calls. The icons controller moves a glow onto one icon
 * or hides it, and a getters interface exposes the Transforms of four icons and of the glow.
 */
using UnityEngine;

namespace AirportNew.GamesInsidePlane.SecurityMeasures.TV_Clip
{
    public interface I_SM_TV_DialogControllerInitData
    {
        void InitSoundManager(AirportNew.SoundManager.ISoundManager soundManager);
        void InitIconsController(I_SM_TV_IconsController iconsController);
    }

    public interface I_SM_TV_IconsController
    {
        /// <summary>
        /// The parameter is an enum nested in SM_TV_IconsController, so this interface depends on
        /// that concrete class.
        /// </summary>
        void ShowGlowOnIcon(SM_TV_IconsController.Icons iconEnum);
        void HideGlow();
    }

    public interface I_SM_TV_IconsControllerGetters
    {
        Transform GetIconCloseBelts();
        Transform GetIconCellPhone();
        Transform GetIconNoSmoking();
        Transform GetIconStewardess();
        Transform GetGlow();
    }
}
