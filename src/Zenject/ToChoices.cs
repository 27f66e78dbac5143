/*
 * Self binds a type to itself and Concrete binds it to another type; Self is the default.
 */
namespace Zenject
{
	public enum ToChoices
	{
		Self,
		Concrete,
	}
}
