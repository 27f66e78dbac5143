/*
 * Enum of tutorial states; BREAKFLY_STATE is 0 and the others follow in order.
 */
using UnityEngine;


public enum TutorialState
{
    BREAKFLY_STATE = 0,
    PLANEHINT_STATE,
    TARGETHINT_STATE,
    TARGETFLY_STATE,
    COMPLETED_STATE,
    INBETWEEN_STATE
}
