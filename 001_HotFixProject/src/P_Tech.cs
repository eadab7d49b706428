/*
 * Tracks a technology's research stage, completion flag and timestamp, with a copy helper.
 */
using UnityEngine;
using System;

[Serializable]
public class P_Tech
{
	public int tid;					//科技id
	public int tstep;				//当前研究阶段 队列	1-5阶段
	public int finished;			//该阶段科技是否完成	0-未完成，1-完成
	public long ts;					//研究时间戳

    public P_Tech Clone()
    {
        // All four fields are value types, so the clone shares nothing with the original.
        return new P_Tech()
        {
            tid = this.tid,
            tstep = this.tstep,
            finished = this.finished,
            ts = this.ts
        };
    }
}
