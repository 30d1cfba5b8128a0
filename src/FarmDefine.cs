/// <summary>
/// Fixed values of the farm (plunder) mode.
/// </summary>
public class FarmDefine
{
    /// <summary>
    /// Item table ids of the rewards shown when a plunder finishes.
    /// </summary>
    public enum FINISH_REWARD_ITEM_CODE
    {
        Gold = E_ItemKind.ITEM_GOLD,
        Ruby = E_ItemKind.ITEM_RUBY,
    }
}
