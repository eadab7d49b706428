using LitJson;
using UnityEngine;

public class getUserRebelInfo_r
{
    public int cur_rebel;			// 当前第一个可以挑战的叛军id
    /// <summary>
    /// Kept with the same meaning as cur_rebel.
    /// </summary>
    public int next_rebel;			// 策划暂时想去掉 前段代码仍保留 和cur_rebel 表示同样意思
}
