/// <summary>
/// Maps an integer state code to PLANET_STATE: 1 is Empire, 2 Union and 3 Republic, and every other
/// value, including zero and negatives, gives Pirate.
/// </summary>
public static class STATE_Utils {
    public static PLANET_STATE GetState(int state) {
        switch(state) {
            case 1:
                return PLANET_STATE.Empire;
            case 2:
                return PLANET_STATE.Union;
            case 3:
                return PLANET_STATE.Republic;
            default:
                return PLANET_STATE.Pirate;
        }
    }
}
