using System;

/// <summary>
/// One production queue entry (soldiers, tech research, workshop materials).
/// </summary>
[Serializable]
public class P_ProduceItem
{
    public int id;                  // 队列id
    public int building_pos;        // 所在建筑位置
    public int pid;                 // 生产的东西(科技id/材料id)
    public int count;               // 数量
    public ProduceState used;       // 队列状态
    public int left_time;           // 剩余秒数
    public int total_time;          // 总秒数
    public int other_free;          // 其他免费加速秒数
    public int talent_id;           // 已使用的天赋(机器人)id, 0 = 未使用
    public string out_put_rewards;  // 完成产出 "id|count,..."
    public string pre_json_data;    // 排队时的产出预览(P_PreProduceItem 的 JSON)
}
