// Stand-in for Unity's UnityEngine.SerializeField and HideInInspector attributes (not the engine): SerializeField marks a private field as scene data.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public sealed class HideInInspector : Attribute { }
}
