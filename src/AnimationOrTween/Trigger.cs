namespace AnimationOrTween
{
	/// <summary>
	/// How to trigger the tween animation.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// No explicit values, so reordering changes what serialized settings mean.
		/// </summary>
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
		OnSelectFalse
	}
}
