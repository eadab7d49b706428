// _D_ShipDisplay names this class Data.cfg_ship_trait, Cfg.cs names it cfg_ship_trait.
global using Data;

namespace Data
{
    /// <summary>
    /// Ship trait row (growth of stats), keyed by id.
    /// </summary>
    public class cfg_ship_trait
    {
        public int id { get; set; }
        public int fire { get; set; }
        public int shield { get; set; }
        public int anti_aircraft { get; set; }
        public int hp_max { get; set; }
    }
}
