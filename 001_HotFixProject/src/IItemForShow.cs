/*
 * Display data for an item: a Sprite icon, integer GetQua and count, and name and description
 * strings.
 */
using UnityEngine;

public interface IItemForShow
{
	Sprite GetIcon();

	int GetQua();

	int GetCount();

	string GetName();

	string GetDesc();
}
