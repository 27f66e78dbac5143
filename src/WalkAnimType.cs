/*
 * Enums for walk animation style, walk direction, and zooming in or out.
 */
using UnityEngine;


public enum WalkAnimType
{
    Walk,
    SpecRun,
    Run,
    BagWalk
}

public enum WalkDirection
{
    left,
    right,
	none,
    inverse
}

public enum ZoomType
{
    In,
    Out
}
