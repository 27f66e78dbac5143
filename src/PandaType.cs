/*
 * Enum of panda characters: kid, mama and papa.
 */
using UnityEngine;

public enum PandaType
{
    pandaKid,
    pandaMama,
    pandaPapa
}
