namespace AnimationOrTween
{
	/// <summary>
	/// Which direction to animate the object, if any.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The values match the sign of playback, so a direction can be used as a multiplier.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
