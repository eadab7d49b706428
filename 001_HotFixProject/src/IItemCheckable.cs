/*
 * Item check that returns a bool and takes an optional Action callback that defaults to null.
 */
using System;

internal interface IItemCheckable
{
	bool CheckWithFalseHandle(Action callback = null);
}
