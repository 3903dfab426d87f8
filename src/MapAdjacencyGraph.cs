using System.Collections.Generic;

/// <summary>
/// The walkable cells of an area and their steps: a move goes one cell forward (+Y) or, at a
/// branch, one cell left (-X), as the walking paths run (TileHelper.RecalculatePathList). A goal
/// is a cell with no step out of it.
/// </summary>
public class MapAdjacencyGraph
{
    public class Node
    {
        public int CellX { get; set; }
        public int CellY { get; set; }
        public List<Node> NextNodes { get; private set; }

        public Node()
        {
            NextNodes = new List<Node>();
        }
    }

    private readonly List<Node> _nodeList = new List<Node>();
    private readonly Dictionary<Node, int> _remainingDistance = new Dictionary<Node, int>();

    private bool _startPushed;

    public Node StartNode { get; private set; }

    /// <summary>
    /// The first node pushed as start is the start; without one, the first node pushed.
    /// </summary>
    public void PushNode(int cellX, int cellY, bool isStart)
    {
        var node = new Node { CellX = cellX, CellY = cellY };
        _nodeList.Add(node);

        if (StartNode == null || (isStart && !_startPushed))
        {
            StartNode = node;
            _startPushed = isStart;
        }
    }

    public void Build()
    {
        _remainingDistance.Clear();
        foreach (var node in _nodeList)
        {
            node.NextNodes.Clear();
            var forward = FindNode(node.CellX, node.CellY + 1);
            if (forward != null)
                node.NextNodes.Add(forward);
            var branch = FindNode(node.CellX - 1, node.CellY);
            if (branch != null)
                node.NextNodes.Add(branch);
        }
    }

    /// <summary>
    /// The fewest steps from a node to a goal, added to the given distance. Null counts as the
    /// start node.
    /// </summary>
    public int GetDistanceToGoal(Node node, int distance)
    {
        if (node == null)
            node = StartNode;
        if (node == null)
            return distance;

        return distance + GetRemainingDistance(node);
    }

    /// <summary>
    /// A cell that is not on the map counts as the start.
    /// </summary>
    public int GetDistanceToGoal(int cellX, int cellY)
    {
        return GetDistanceToGoal(FindNode(cellX, cellY), 0);
    }

    private int GetRemainingDistance(Node node)
    {
        int remaining;
        if (_remainingDistance.TryGetValue(node, out remaining))
            return remaining;

        remaining = 0;
        if (node.NextNodes.Count > 0)
        {
            remaining = int.MaxValue;
            foreach (var next in node.NextNodes)
                remaining = System.Math.Min(remaining, GetRemainingDistance(next) + 1);
        }

        _remainingDistance[node] = remaining;
        return remaining;
    }

    private Node FindNode(int cellX, int cellY)
    {
        return _nodeList.Find(n => n.CellX == cellX && n.CellY == cellY);
    }
}
