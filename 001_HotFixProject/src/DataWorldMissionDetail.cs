/*
 * Holds the alliance chapter summary table keyed by tid and returns one entry per lookup.
 */
using System.Collections.Generic;

/// <summary>
/// 文件名称：DataWorldMissionDetail.cs
/// 创建日期：2019年8月30日
/// 文件说明：联盟章节简介表数据
/// </summary>
public class DataWorldMissionDetail
{
    private Dictionary<int, cfg_world_mission_detail> _data;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(Dictionary<int, cfg_world_mission_detail> data)
    {
        _data = data;
    }

    public cfg_world_mission_detail GetWMissionDetail(int tid)
    {
        // A missing tid returns a freshly built default entry instead of null or an exception.
        cfg_world_mission_detail data = new cfg_world_mission_detail();
        if (_data.ContainsKey(tid))
        {
            data = _data[tid];
        }

        return data;
    }
}
