/*
 * The instance getter returns an enumerator of object lists that the caller must step through,
 * while GetInstanceType reports only the type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ModestTree;

namespace Zenject
{
    public interface IProvider
    {
        IEnumerator<List<object>> GetAllInstancesWithInjectSplit(
            InjectContext context, List<TypeValuePair> args);

        Type GetInstanceType(InjectContext context);
    }
}
