namespace ChartboostSDK
{
	/// <summary>
	/// Events associated with clicking on an ad.
	/// </summary>
	public enum CBClickError

	{
		/// <summary>
		/// The click URI was invalid.
		/// </summary>
		UriInvalid,

		/// <summary>
		/// The click URI was unrecognized by the OS.
		/// </summary>
		UriUnrecognized,

		/// <summary>
		/// The ad failed to display because the age gate failed.
		/// </summary>
		AgeGateFailure,

		/// <summary>
		/// An internal error occurred.
		/// </summary>
		Internal
	}

	/// <summary>
	///  The levels of reaching objectives you can track. These are available on
    ///  the Chartboost dashboard. In the case that none of the first 4 are the
    ///  right fit, select OTHER_SEQUENTIAL or OTHER_NONSEQUENTIAL as appropriate
    ///  and provide a meaningful numeric value for that level in the methods
    ///  cacheLevelCompleted, showLevelCompleted, and countLevelCompleted tracking
    ///  calls.
	/// </summary>
	public enum CBLevelType
	{
		/// <summary>
		/// Values start at 1 and are fixed, because they are passed to the tracking calls as
		/// numbers.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA = 2,
		CHARACTER_LEVEL = 3,
		/// <summary>
		/// Use this or OTHER_NONSEQUENTIAL when none of the first three fit, and supply a
		/// meaningful level number.
		/// </summary>
		OTHER_SEQUENTIAL = 4,
		OTHER_NONSEQUENTIAL = 5
	}

	/// <summary>
	/// Controls how Chartboost has access to the upper area of the screen.
	/// </summary>
	public enum CBStatusBarBehavior
	{
		/// <summary>
		/// Ignore the status bar (Chartboost will have complete access to the device's upper screen)
		/// </summary>
		Ignore,

		/// <summary>
		/// Respect the status bar's buttons only.  Chartboost can show UI in the upper area but cannot
		/// intercept any clicks on the bar's buttons.
		/// </summary>
		RespectButtons,

		/// <summary>
		/// Respect the entire status bar completely.  Chartboost can only display UI in areas where the
		/// status bar is not present.
		/// </summary>
		Respect
	}
}
