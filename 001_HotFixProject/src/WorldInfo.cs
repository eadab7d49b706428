/// <summary>
/// Lazily created singleton whose Init runs once on first access and does nothing.
/// </summary>
public class WorldInfo {
	static WorldInfo _inst;
	public static WorldInfo Inst {
		get {
			if (_inst == null) {
				_inst = new WorldInfo(); _inst.Init();
			}
			return _inst;
		}
	}
	void Init() {
	}
}
