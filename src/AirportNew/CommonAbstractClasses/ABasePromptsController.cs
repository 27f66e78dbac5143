/*
 * Controller base that adds an _isTwoPlusChosen flag for prompt controllers.
 */
using AirportNew.CommonInterfaces;
using UnityEngine;

namespace AirportNew.CommonAbstractClasses
{
    public abstract class ABasePromptsController : ABaseController
    {
        protected bool _isTwoPlusChosen;
    }
}
