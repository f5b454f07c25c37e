/*
 * Why a binding is refused: no reason, a duplicate on its action, or a duplicate on its set.
 */
namespace InControl
{
	public enum BindingSourceRejectionType
	{
		None,
		DuplicateBindingOnAction,
		DuplicateBindingOnActionSet
	}
}
