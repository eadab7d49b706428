/*
 * Plain data holder for one activity 2031 mission and its reward items.
 */
using UnityEngine;

public class Act2031Data
{
	public string reward;

	public string mission_finish;

	public int finished;

	public int do_number;

	public int get_reward;

	public int tid;

	public int needNum;

	public P_Item3[] rewards;
}
