/*
 * Base for interactive UI items that takes its Name from the second hyphen-separated part of the
 * GameObject name, e.g. "Stamp-Peppa" gives "Peppa".
 */
using UnityEngine;

public abstract class AUIInteactiveObj1 : MonoBehaviour
{
    public string Name { get; private set; }

    protected Vector3 startPosition;
    protected Transform startParent;

    protected virtual void Awake()
    {
        SetNameOfTarget();
    }

    protected void SetNameOfTarget()
    {
        int index = 1;
        char delimeter = '-';
        string[] nameAndnumber = gameObject.name.Split(delimeter);
        Name = nameAndnumber[index];
    }

}
