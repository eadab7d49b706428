/*
 * Holds the researched technologies as a list of P_Tech records.
 */
using UnityEngine;
using System.Collections.Generic;

public class P_TechResearched
{
	public List<P_Tech> u_tech;						//已经研发的科技编号及是否科技完成的minglv
}
