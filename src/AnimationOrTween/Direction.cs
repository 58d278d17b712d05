namespace AnimationOrTween
{
	/// <summary>
	/// Tween animation direction.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The sign gives the play direction; 0 flips the current one.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
