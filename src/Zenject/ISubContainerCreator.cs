/*
 * Builds a child DiContainer from a list of typed argument values.
 */
using System.Collections.Generic;

namespace Zenject
{
    public interface ISubContainerCreator
    {
        DiContainer CreateSubContainer(List<TypeValuePair> args);
    }
}
