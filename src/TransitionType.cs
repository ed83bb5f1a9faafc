/*
 * Whether a transition moves an element or fades it.
 */
using UnityEngine;

public enum TransitionType
{
	Move,
	Fade
}
