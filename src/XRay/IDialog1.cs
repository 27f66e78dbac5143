/*
 * Contract that the X-ray scene uses for its dialog: two methods return float times for sequencing
 * the closing exchange, and one bool check reports which kind of phrases were played.
 */
namespace XRay
{
    public interface IDialog1
    {
        /// <summary>
        /// Времы последней фразы, после этого идет диалог с галей в конце после появления мешка на ленте.
        /// </summary>
        float StartFinalDialog();

        /// <summary>
        /// Времы последней фразы, после этого идет диалог с галей в конце после появления мешка на ленте, проигрывается звук
        /// песни.
        /// </summary>
        float GetTimeOfDialog();

        /// <summary>
        /// Проверка на - не было ли реплик смотрящий в глаза.
        /// </summary>
        bool IsAllPhrasesSad();
    }
}
