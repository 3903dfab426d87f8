/*
 * How an endless-area battle is started: None, Item or Cash.
 */
namespace Shared.DataClass
{
    public enum EndlessAreaBattleStartType
    {
        None,
        Item,
        Cash
    }
}
