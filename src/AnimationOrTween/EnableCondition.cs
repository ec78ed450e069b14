namespace AnimationOrTween
{
	/// <summary>
	/// What to do if the tweened object is currently disabled.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Zero leaves the disabled object untouched.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
	}
}
