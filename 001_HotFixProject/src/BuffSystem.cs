public abstract partial class BuffSystem : ExecuteSystem<BattleUnit>
{
    /// <summary>
    /// One constructor lets the subclass build the collector through GetTrigger; the other takes a
    /// ready-made collector.
    /// </summary>
    public BuffSystem(Context<BattleUnit> context) : base(context)
    {
    }

    public BuffSystem(Collector<BattleUnit> collector) : base(collector)
    {
    }
}
