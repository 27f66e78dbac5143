/*
 * Ordered list of Func<float> steps that are run one at a time. Each call executes the step at the
 * Counter's position and then advances the counter. The chain counts as done when that position
 * equals the number of steps, so steps added during execution extend the chain.
 */
using System;
using System.Collections.Generic;
using AirportNew.PrimitiveTypesInWrappers;

namespace AirportNew.CommonAbstractClasses
{
    public abstract class AChainOfFunctions
    {
        protected List<Func<float>> _listOfFuncts;
        protected Counter _countOfElements;

        public AChainOfFunctions()
        {
            _listOfFuncts = new List<Func<float>>();
            _countOfElements = new Counter();
        }

        public float ExecuteLinkOfChainAndPrepareNextLink()
        {
            // Calling this after the last step throws ArgumentOutOfRangeException from the list
            // index.
            var funct = _listOfFuncts[_countOfElements.GetCounter()].Invoke();
            _countOfElements.Increment();
            return funct;
        }

        public void AddFunction(Func<float> funct)
        {
            _listOfFuncts.Add(funct);
        }

        public virtual bool IsAllLinksOfChainExecuted()
        {
            return (_countOfElements.GetCounter() == _listOfFuncts.Count);
        }
    }
}
