using AirportNew.CommonInterfaces;
using AirportNew.CommonVisitScripts;
using AirportNew.DifferentActionsUtilityForVisitCard;
using AirportNew.Prompts;
using AirportNew.Prompts.AnimatorPrompsGeorge;
using UnityEngine;

namespace AirportNew.CommonAbstractClasses
{
    public abstract class ABasePromptsController : ABaseController
    {
        protected bool _isTwoPlusChosen;
    }
}
