/*
 * Base for hint effects: subclasses start, stop and reset a hint, keeping its running tween in the
 * shared tweener field.
 */
using DG.Tweening;

public abstract class APromptsHandler : XRay.IPromptsHandler1
{
	protected Tweener tweener;

	public abstract void StopPrompts();
	public abstract void SetCurrentState();

	public abstract void ExecutePrompts();
}
