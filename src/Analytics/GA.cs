using UnityEngine;

using Analytics;

/// <summary>
/// Declared outside the Analytics namespace, so it is visible without its using directive.
/// </summary>
public enum AppType
{
	/// <summary>
	/// Each value pairs one store with an iOS edition.
	/// </summary>
	GooglePlay_iOsFree, Amazon_iOsFull
}

namespace Analytics
{
	/// <summary>
	/// Event record status.
	/// </summary>
	public enum EventRecordStatus
	{
		/// <summary>
		/// The failed.
		/// </summary>
		Failed = 0,

		/// <summary>
		/// The recorded.
		/// </summary>
		Recorded = 1,

		/// <summary>
		/// The unique count exceeded.
		/// </summary>
		UniqueCountExceeded = 2,

		/// <summary>
		/// The parameters count exceeded.
		/// </summary>
		ParamsCountExceeded = 3,

		/// <summary>
		/// The log count exceeded.
		/// </summary>
		LogCountExceeded = 4,

		/// <summary>
		/// The logging delayed.
		/// </summary>
		LoggingDelayed =5
	}

	/// <summary>
	/// User gender.
	/// </summary>
	public enum UserGender
	{
		/// <summary>
		/// The none.
		/// </summary>
		None = 0,

		/// <summary>
		/// The male.
		/// </summary>
		Male = 1,

		/// <summary>
		/// The female.
		/// </summary>
		Female = 2
	}	

	/// <summary>
	/// Log level.
	/// </summary>
	public enum LogLevel
	{
		/// <summary>
		/// The none.
		/// </summary>
		None = 0,

		/// <summary>
		/// The critical only.
		/// </summary>
		CriticalOnly = 1,

		/// <summary>
		/// The debug.
		/// </summary>
		Debug = 2,

		/// <summary>
		/// All.
		/// </summary>
		All = 3
	}
}
