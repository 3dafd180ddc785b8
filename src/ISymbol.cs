/*
 * Reel symbol: local position, string id and a write-only blur flag.
 */
using UnityEngine;

	public interface ISymbol
	{
		Vector3 GetLocalPosition();
		string Id { get; }
		bool Blur { set;}
	}
