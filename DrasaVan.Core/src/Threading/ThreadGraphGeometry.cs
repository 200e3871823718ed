namespace DrasaVan.Core.Threading;

/// <summary>A point in a thread-graph row, in device-independent units.</summary>
public readonly record struct GraphPoint(double X, double Y);

/// <summary>A cubic Bézier from <see cref="Start"/> to <see cref="End"/>.</summary>
public readonly record struct BranchCurve(GraphPoint Start, GraphPoint Control1, GraphPoint Control2, GraphPoint End);

/// <summary>
/// Where lanes sit across a thread-graph row and how a branch curves from one lane into another.
/// </summary>
public static class ThreadGraphGeometry
{
    /// <summary>Distance between two lane centres.</summary>
    public const double LaneWidth = 14.0;

    /// <summary>Centre of lane 0 from the row's left edge.</summary>
    public const double LeftMargin = 10.0;

    /// <summary>Centre x of a lane; negative lanes are drawn as lane 0.</summary>
    public static double LaneX(int lane) => LeftMargin + Math.Max(0, lane) * LaneWidth;

    /// <summary>
    /// A curve that leaves lane <paramref name="fromX"/> <paramref name="rise"/> units above the
    /// row's middle and ends on lane <paramref name="toX"/> at the middle, where the node sits. It
    /// starts straight down, so it joins the lane's vertical bar without a kink.
    /// </summary>
    public static BranchCurve Branch(double fromX, double toX, double mid, double rise)
    {
        var start = new GraphPoint(fromX, Math.Max(0.0, mid - rise));
        var end = new GraphPoint(toX, mid);
        return new BranchCurve(start, new GraphPoint(fromX, mid), new GraphPoint((fromX + toX) / 2.0, mid), end);
    }
}
