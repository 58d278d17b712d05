namespace AnimationOrTween
{
	/// <summary>
	/// What to do when the object gets enabled.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Chooses what happens when a disabled target is asked to play.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}
}
