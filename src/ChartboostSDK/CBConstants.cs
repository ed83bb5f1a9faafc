using UnityEngine;

namespace ChartboostSDK
{
	/// <summary>
	/// Values start at 1, not 0.
	/// </summary>
	public enum CBLevelType
	{
		/// <summary>
		/// Highest level reached.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,
		
		/// <summary>
		/// Current Area
		/// </summary>
		CURRENT_AREA = 2,
		
		/// <summary>
		/// Character Level
		/// </summary>
		CHARACTER_LEVEL = 3,
		
		/// <summary>
		/// Other sequential.
		/// </summary>
		OTHER_SEQUENTIAL = 4,
		
		/// <summary>
		/// Other nonsequential.
		/// </summary>
		OTHER_NONSEQUENTIAL = 5,
	}

	/// <summary>
	/// Implicit values run from 0, UriInvalid, to 3, Internal.
	/// </summary>
	public enum CBClickError
	{
		UriInvalid,
		UriUnrecognized,
		AgeGateFailure,
		Internal
	}
	public enum CBStatusBarBehavior
	{
		Ignore,
		RespectButtons,
		Respect
	}
}
