/*
 * One planet battle row; a non-zero ts_start marks a countdown that is still running.
 */
using UnityEngine;

public class P_WorldPlanetWar {
    public int atk_state;
    public int def_state;
    public int planet_id;
    public int land_type;
    public int land_lv;
    public long ts_start;
    public long ts_end;
}
