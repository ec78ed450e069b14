/*
 * Lists the events that can start a tween; values count up from zero, with OnClick as 0.
 */
namespace AnimationOrTween
{
	/// <summary>
	/// Tween trigger method
	/// </summary>

	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}
