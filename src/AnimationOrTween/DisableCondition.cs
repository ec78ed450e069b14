namespace AnimationOrTween
{
	/// <summary>
	/// Whether the animation-based tweeners will also disable themselves if the animation never finished playing.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Signs follow Direction: disable after playing in the direction of the same sign.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
