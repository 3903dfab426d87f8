/*
 * Declares a delegate type that maps an integer level to CardExpData.
 */
namespace Shared.Helper
{
    public delegate Shared.DataClass.CardExpData GetCardExpFunc(int level);
}
