/*
 * Keeps the player's chosen language in a static cache backed by PlayerPrefs and falls back to the
 * device language when nothing valid is stored. Reading Local fills the cache once, and assigning
 * it saves the value and raises OnLocalizationChange.
 */
using UnityEngine;

namespace Assets._Scripts.All
{

    public static class Localization1
    {
        private const string Path = "PlayerLocalization";
        public static event Message OnLocalizationChange;

        private static Local _local = Local.none;

        /// <summary>
        /// The first read parses the stored string, and a string that names no Local throws, so the
        /// catch uses the system language instead.
        /// </summary>
        public static Local Local
        {
            get
            {
                if (_local != Local.none)
                    return _local;
                Local lang;
                try
                {
                    _local = (Local) System.Enum.Parse(typeof(Local), PlayerPrefs.GetString(Path, Local.none.ToString()));
                }
                catch
                {
                    lang = GetLanguage();
                    Local = lang;
                    return lang;
                }

                lang = _local != Local.none ? _local : GetLanguage();
                // If parsing gave a real language, the setter sees an unchanged value and returns
                // without saving. Only a stored "none" leads to the system language being saved.
                Local = lang;
                return lang;
            }
            set
            {
                // None is never stored, and reassigning the current language raises no event.
                if (value == Local.none || _local == value)
                    return;
                _local = value;
                PlayerPrefs.SetString(Path, _local.ToString());
                if (OnLocalizationChange != null) OnLocalizationChange(_local);
            }
        }

        /// <summary>
        /// Russian, Ukrainian and Belarusian all map to RUS, and any language without a case gets
        /// ENG.
        /// </summary>
        private static Local GetLanguage()
        {
            switch (Application.systemLanguage)
            {
                case SystemLanguage.French:
                    return Local.FRA;
                case SystemLanguage.Portuguese:
                    return Local.PORT;
                case SystemLanguage.Russian:
                    return Local.RUS;
                case SystemLanguage.Ukrainian:
                    return Local.RUS;
                case SystemLanguage.Belarusian:
                    return Local.RUS;
                case SystemLanguage.Spanish:
                    return Local.ISP;
                default:
                    return Local.ENG;
            }
        }
    }
}
