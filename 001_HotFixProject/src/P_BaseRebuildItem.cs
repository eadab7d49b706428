/// <summary>
/// Server record of base-rebuild rewards, the senior rebuild count and a type.
/// </summary>
public class P_BaseRebuildItem {
		public string reward;
		public int senior_rebuild_count;
		public int type;
}
