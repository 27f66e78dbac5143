/*
 * Keeps a like counter between 0 and 15 and mirrors it on the second progress bar image, with each
 * like or dislike moving the fill by one fifteenth. It also shows per-chair like and dislike
 * markers and fades the bar away. The level controller polls IsMaxLikesCollect to end the game.
 */
using System.Collections.Generic;
using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;
using AirportNew.PrimitiveTypesInWrappers;
using FenveFen;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    public class FP_LikesController : ABaseController, IAwakable, IFP_LikesController
    {
        private const int _fillAmaunt = 1;
        private const int _minValue = 0;
        private const int _maxValue = 15;


        [Header("=====FILL AMOUNT TO SEAT=====")]
        [SerializeField]
        private List<Image> _progressBarImages;
        [SerializeField]
        private Text _likeDisplay;
        [SerializeField]
        private List<FP_Like> _likes;
        [SerializeField]
        private List<FP_DisLike> _disLikes;

        private Counter _counter;
        private float _valueOfSegmentation;

        public override void AssertVariables() { }

        /// <summary>
        /// Creates the counter and hides all markers, so markers appear only when ShowLike or
        /// ShowDisLike activates one.
        /// </summary>
        public void OnAwake()
        { 
            _counter = new Counter();

            for (int i = 0; i < _likes.Count; i++)
            {
                _likes[i].OnAwake();
                _likes[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < _disLikes.Count; i++)
            {
                _disLikes[i].OnAwake();
                _disLikes[i].gameObject.SetActive(false);
            }

            // 1 / 15 ≈ 0.0667, so fifteen likes raise the fill from 0 to 1.
            _valueOfSegmentation = (float)_fillAmaunt / _maxValue;
        }

        public void Like()
        {
            // At 15 extra likes are ignored, so the counter never passes the value
            // IsMaxLikesCollect compares against.
            if (_counter.GetCounter() < _maxValue)
            {
                _counter.Increment();
                // Requires at least two bar images; only the one at index 1 changes its fill.
                _progressBarImages[1].fillAmount += _valueOfSegmentation;
                DisplayeLikes();
            }
        }

        public void DisLike()
        {
            // At 0 dislikes are ignored, so the counter and the fill never go below empty.
            if (_counter.GetCounter() != _minValue)
            {
                _counter.Decrement();
                _progressBarImages[1].fillAmount -= _valueOfSegmentation;
                DisplayeLikes();
            }
        }

        /// <summary>
        /// index is the tapped chair's index, so each chair needs a matching marker in the list.
        /// </summary>
        public void ShowLike(int index)
        {
            _likes[index].gameObject.SetActive(true);
            _likes[index].MoveElement();
        }

        public void ShowDisLike(int index)
        {
            _disLikes[index].gameObject.SetActive(true);
            _disLikes[index].MoveElement();
        }

        public void HideLikeBar()
        {
            var fade = 1f;

            for (int i = 0; i < _progressBarImages.Count; i++)
            {
                // DOTween fades each image's alpha to 0 over one second.
                _progressBarImages[i].DOFade(0f, fade);
            }
        }

        public bool IsMaxLikesCollect()
        {
            return _counter.GetCounter() == _maxValue;
        }

        private void DisplayeLikes()
        {
        }

    }
}
