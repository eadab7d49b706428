using UnityEngine;

/// <summary>
/// Exposed pirate model near the player's castle on the world map (its UI root and level).
/// </summary>
public class S_PirateModel : ExposedObjBase
{
    public readonly int Lv;

    public S_PirateModel(Transform root, int lv) : base(root)
    {
        Lv = lv;
    }
}
