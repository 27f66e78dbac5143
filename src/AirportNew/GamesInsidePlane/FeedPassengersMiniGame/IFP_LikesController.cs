/*
 * Like tracking: record a like or dislike, show one at an index, hide the bar, and test for the
 * maximum.
 */
namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    public interface IFP_LikesController
    {
        void Like();
        void DisLike();
        void ShowLike(int index);
        void ShowDisLike(int index);
        void HideLikeBar();
        bool IsMaxLikesCollect();
    }
}
