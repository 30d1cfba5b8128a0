/// <summary>
/// How UIStackController.setUI pushes a key.
/// </summary>
public enum StackOption
{
	AddTo,			// push over the top; what is open below stays open.
	HideBackStack,	// push over the top; what is open below is closed until it is on top again.
	ClearStack,		// pop everything, then push.
}
