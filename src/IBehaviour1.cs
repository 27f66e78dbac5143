/*
 * Interface requiring a single parameterless ChangeFlag method.
 */
using UnityEngine;

public interface IBehaviour1
{
    void ChangeFlag();
}
