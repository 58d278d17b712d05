namespace AnimationOrTween
{
	/// <summary>
	/// What to do with the target game object after EventDelegate finishes playing the animation.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Values match Direction so the sign picks which finish disables.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
