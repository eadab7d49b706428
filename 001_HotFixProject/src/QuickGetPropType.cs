/*
 * Prop source kinds with implicit values 0 to 4, with None last at 4.
 */
using UnityEngine;

public enum QuickGetPropType
{
	Drawing,

	Material,

	Blueprint,

	Exploit,

	None
}
