/*
 * Recovery progress states and recovery timer kinds, both led by None.
 */
namespace Shared.DataClass
{
    public enum RecoveryStateType
    {
        None,
        Process,
        Complete,
    }
    public enum RecoveryTimeType
    {
        None,
        Recover,
        CardGrow,
    }
}
