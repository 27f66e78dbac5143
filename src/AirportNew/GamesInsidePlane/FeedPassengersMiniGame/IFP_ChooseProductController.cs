/*
 * Picks a random product and passes it to an FP_IProductChosen delegate the caller sets; it also
 * takes an AIntermediary to invoke.
 */
using AirportNew.AirportEnums.FeedPassengersMiniGameEnum;
using AirportNew.CommonAbstractClasses;

namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    /// <summary>
    /// Callback shape taking the chosen FP_ProductsEnum, registered through SetProductChosenAction.
    /// </summary>
    public delegate void FP_IProductChosen(FP_ProductsEnum product);

    public interface IFP_ChooseProductController
    {
        void ChooseRandomProduct();
        void SetProductChosenAction(FP_IProductChosen action);
        void SetIntermediaryIvoker(AIntermediary intermediary);
    }
}
