namespace BT
{
    /// <summary>
    /// The kinds of event a tree's context can queue, named in the tree text's CheckEvent and
    /// ClearEvent nodes. No code posts events yet, so None is the only kind.
    /// </summary>
    public enum BehaviorEventType
    {
        None,
    }
}
