/*
 * None is value zero, the default for an unassigned casing field.
 */
using System;

namespace GarsaVik.Asset
{
	[Serializable]
	public enum LabelCasing
	{
		None,
		Upper,
		Lower,
		TitleCase
	}
}
