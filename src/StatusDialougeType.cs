/*
 * Serializable dialog kinds; Default is zero and the initial value.
 */
using System;

	[Serializable]
	public enum StatusDialougeType
	{
		Default,
		GameSearch,
		UpdatePlayField
	}
