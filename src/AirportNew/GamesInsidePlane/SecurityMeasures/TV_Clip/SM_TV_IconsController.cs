/*
 * Holds four TV icon transforms and one glow transform, and moves the glow onto whichever icon a
 * caller names. Awake builds the enum-to-transform map so lookups work from Start onward.
 * ShowGlowOnIcon plays an effect sound, places and enables the glow, and starts a pulsing scale
 * tween. HideGlow stops that tween and restores the glow to normal size. The dialog steps and the
 * level controller call HideGlow before each ShowGlowOnIcon.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.SecurityMeasures.TV_Clip
{
    public class SM_TV_IconsController : MonoBehaviour, I_SM_TV_IconsController, I_SM_TV_IconsControllerGetters
    {
        #region CLASS ENUMS
        
        public enum Icons
        {
            CLOSE_BELTS,
            CELL_PHONE,
            NO_SMOKING,
            STEWARDESS
        }
        #endregion
        
        #region CLASS VARIABLES

        [SerializeField][Header("ICONS")]
        private Transform _iconCloseBelts;
        [SerializeField] 
        private Transform _iconCellPhone;
        [SerializeField] 
        private Transform _iconNoSmoking;
        [SerializeField] 
        private Transform _iconsStewardess;
        
        [Header("GLOW")]
        [SerializeField]
        private Transform _glow;

        private Icons _iconsEnum;
        
        private readonly Dictionary<Icons, Transform> _dictIcons = new Dictionary<Icons, Transform>();


        #endregion



        #region CLASS METHODS

        private void Awake()
        {
            InitDictionaryIcons();
        }

        private void Start()
        {
            AssertVariables();
        }

        private void AssertVariables()
        {
        }

        public Transform GetIconCloseBelts()
        {
            return _iconCloseBelts;
        }

        public Transform GetIconCellPhone()
        {
            return _iconCellPhone;
        }

        public Transform GetIconNoSmoking()
        {
            return _iconNoSmoking;
        }

        public Transform GetIconStewardess()
        {
            return _iconsStewardess;
        }

        public Transform GetGlow()
        {
            return _glow;
        }

        public void ShowGlowOnIcon(Icons iconEnum)
        {
            AudioController.PlaySound("Babyshka", AudioController.StreamGroup.FX, 1, false);
            var selectedIcon = _dictIcons[iconEnum];
            _glow.position = selectedIcon.position;
            _glow.gameObject.SetActive(true);
            // Scales toward 1.2 and back, 0.7 s each way, for 999 yoyo loops: about 999 × 0.7 =
            // 699 s. In practice it keeps pulsing until HideGlow kills it.
            _glow.DOScale(new Vector2(1.2f, 1.2f), 0.7f).SetLoops(999, LoopType.Yoyo).SetEase(Ease.InOutQuad);
        }

        public void HideGlow()
        {
            // DOKill stops every tween targeting _glow. The scale is reset afterwards because a
            // killed tween leaves the transform at whatever mid-pulse size it had reached.
            _glow.DOKill();
            _glow.localScale = new Vector2(1,1);
            _glow.gameObject.SetActive(false);
        }

        private void InitDictionaryIcons()
        {
            // Add throws on a duplicate key, so this must run only once, which Awake does.
            _dictIcons.Add(Icons.CLOSE_BELTS, _iconCloseBelts);
            _dictIcons.Add(Icons.CELL_PHONE, _iconCellPhone);
            _dictIcons.Add(Icons.NO_SMOKING, _iconNoSmoking);
            _dictIcons.Add(Icons.STEWARDESS, _iconsStewardess);
        }

        #endregion
    }
}
