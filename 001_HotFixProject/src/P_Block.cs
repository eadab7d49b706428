/// <summary>
/// Entry for one blocked user: id, name, level, state and photo.
/// </summary>
public class P_Block {
		public int buid;
		public string uname;
		public int ulevel;
		public int ustate;
		public int uphoto;
}
