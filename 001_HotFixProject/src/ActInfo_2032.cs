/*
 * Data shapes for activity 2032: timing and state fields plus a list of step configs, each with
 * reward text, parsed items and a canGet flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class P_Act2032UserData
{
	public long user_startts;

	public int which_state;

	public int previous_state_reward;

	public long refresh_time;

	public List<P_Act2032Cfg> cfgData;
}

public class P_Act2032Cfg
{
	public string reward;

	public int step;

	public int id;

	public int time;

	public P_Item3[] rewards;

	public int canGet;
}
