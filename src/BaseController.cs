/*
 * Base for controllers with empty, overridable Init, Release and Process hooks.
 */
using UnityEngine;

public class BaseController : MonoBehaviour
{
    public GameObject self;

    public virtual void Init()
    {

    }

    public virtual void Release()
    {

    }

    public virtual void Process()
    {

    }
}
