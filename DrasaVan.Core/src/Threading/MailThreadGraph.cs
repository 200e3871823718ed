/*
 * Turns mail thread trees into rows for a lane-based graph view. Build first flattens the roots
 * and their replies into one time-ordered list in which every reply comes after its parent, then
 * walks that list once, giving each message a lane column and recording which lanes are live
 * before and after its row. Oldest-first layouts keep a per-lane count of replies still to come
 * and let a parent's first reply reuse the parent's lane. Newest-first layouts instead hold, in
 * each lane, the parent that lane is still waiting to reach. Free lanes are reused from the lowest
 * index, and the lane list only grows.
 */
namespace DrasaVan.Core.Threading;

/// <summary>
/// One presentation layout for an already ordered thread sequence.
/// Lane indices are view projections; they are not provider identity.
/// </summary>
public sealed class ThreadGraphLayout
{
    /// <summary>Rows in the same ordered sequence they are presented in.</summary>
    public required IReadOnlyList<ThreadGraphRow> Rows {
        get;
        init;
    }

    /// <summary>Number of lane columns needed by this layout.</summary>
    public required int LaneCount {
        get;
        init;
    }

    /// <summary>Shared immutable empty layout.</summary>
    public static ThreadGraphLayout Empty {
        // Build returns this same instance whenever the thread has no messages.
        get;
    } =
        new () {
            Rows = [],
            LaneCount = 0,
        };
}

/// <summary>
/// Builds graph layouts for mail threads.  Lanes are allocated greedily in a
/// single pass over messages ordered so that each reply follows its parent.
/// </summary>
public static class MailThreadGraph
{
    /// <summary>
    /// Derives a presentation layout for a thread.  Messages are ordered by
    /// time with replies kept after their parents; with
    /// <paramref name="reverseDisplayOrder"/> the newest come first.
    /// </summary>
    public static ThreadGraphLayout Build(IEnumerable<MailThreadNode> threadNodes, bool reverseDisplayOrder = false) {
        // This returns the oldest-first order in which every reply follows its
        // parent; the reverse view flips this list afterwards.
        List<MailThreadNode> ordered =
            OrderRepliesAfterParents(threadNodes);
        if (ordered.Count == 0) {
            return ThreadGraphLayout.Empty;
        }

        if (reverseDisplayOrder) {
            ordered.Reverse();
            return BuildReverse(ordered);
        }

        // Bookkeeping for the single pass: the lane each node was placed in, the node currently
        // holding each lane, how many replies each lane still expects, and parents whose lane has
        // already been taken over by one reply.
        Dictionary<MailThreadNode, int> lastIndexByNode = [];
        List<MailThreadNode> activeLaneNodes = [];
        List<int> refCountByLane = [];
        HashSet<MailThreadNode> reservedParentNodes = [];
        List<ThreadGraphRow> rows = new (ordered.Count);
        int maxLane = 0;
        foreach (MailThreadNode node in ordered) {
            IReadOnlyList<int> beforeLanes =
                CurrentActiveLaneIndices(activeLaneNodes);
            MailThreadNode? parent = node.Parent;
            int lane;
            bool fork = false;
            int parentLane;
            // A node with no parent, or whose parent is not in this layout, starts in the lowest
            // free lane.
            if (parent is null ||
                !lastIndexByNode.TryGetValue(parent, out parentLane)) {
                lane = AllocateLane(activeLaneNodes, refCountByLane);
            } else if (
                ReferenceEquals(activeLaneNodes[parentLane], parent) &&
                reservedParentNodes.Add(parent)) {
                // The first reply of a parent that still holds its lane continues that lane. For
                // later siblings, reservedParentNodes.Add returns false, so they fall through to a
                // fork.
                lane = parentLane;
            } else {
                // A later sibling, or a reply whose parent's lane has been handed on, branches
                // into a free lane to the right of the parent.
                lane = AllocateLane(activeLaneNodes, refCountByLane, parentLane + 1);
                fork = true;
            }

            activeLaneNodes[lane] = node;
            lastIndexByNode[node] = lane;
            // Example: parent P on lane 0 has two replies, so lane 0 holds a count of 2. Reply A
            // has no replies and continues lane 0, giving 2 + 0 − 1 = 1, so the lane stays live
            // for its sibling. Sibling B forks to lane 1 with a count of 0, and lane 0 then drops
            // to 0. Both lanes are freed in B's row.
            refCountByLane[lane] += node.Replies.Count;
            if (parent is not null &&
                lastIndexByNode.TryGetValue(parent, out int parentLaneForDecrement)) {
                refCountByLane[parentLaneForDecrement]--;
            }
            // Lanes with no pending replies are released here, so ActiveLanes already leaves out a
            // lane whose message ends its branch.
            for (int i = 0; i < activeLaneNodes.Count; i++) {
                if (activeLaneNodes[i] is not null &&
                    refCountByLane[i] <= 0) {
                    activeLaneNodes[i] = null!;
                }
            }
            IReadOnlyList<int> afterLanes =
                CurrentActiveLaneIndices(activeLaneNodes);
            // activeLaneNodes never shrinks, so maxLane ends as its final length.
            if (activeLaneNodes.Count > maxLane) {
                maxLane = activeLaneNodes.Count;
            }
            rows.Add(
                new ThreadGraphRow {
                    Node = node,
                    Lane = lane,
                    ParentLane = parent is not null &&
                        lastIndexByNode.TryGetValue(parent, out int resolvedParentLane)
                            ? resolvedParentLane
                            : null,
                    PayloadHash = node.PayloadHash,
                    BranchLanes = beforeLanes,
                    ActiveLanes = afterLanes,
                    IsFork = fork,
                });
        }
        return new ThreadGraphLayout {
            Rows = rows,
            LaneCount = maxLane,
        };
    }

    /// <summary>
    /// Lays out newest-first rows by walking upward through the thread. Each lane holds the parent
    /// its latest message still has to meet. When that parent arrives, every lane waiting for it
    /// merges into the lowest one. The other lanes are cleared and reported as DuplicateLanes,
    /// which marks the row as a fork. The lane then waits for this message's own parent, so a root,
    /// whose parent is null, frees it. ParentLane is never set in this layout.
    /// </summary>
    private static ThreadGraphLayout BuildReverse(
        List<MailThreadNode> ordered
    ) {
        List<MailThreadNode> activeLaneNodes = [];
        List<ThreadGraphRow> rows = new (ordered.Count);
        foreach (MailThreadNode node in ordered) {
            IReadOnlyList<int> beforeLanes =
                CurrentActiveLaneIndices(activeLaneNodes);
            List<int> matchingLanes = [];
            for (int i = 0; i < activeLaneNodes.Count; i++) {
                if (ReferenceEquals(activeLaneNodes[i], node)) {
                    matchingLanes.Add(i);
                }
            }
            int lane;
            IReadOnlyList<int> duplicateLanes;
            if (matchingLanes.Count > 0) {
                lane = matchingLanes[0];
                for (int i = 1; i < matchingLanes.Count; i++) {
                    activeLaneNodes[matchingLanes[i]] = null!;
                }
                duplicateLanes = matchingLanes
                    .Skip(1)
                    .ToList();
            } else {
                // A message that no lane is waiting for, such as the newest reply of a branch,
                // takes the lowest free lane.
                lane = AllocateLane(activeLaneNodes);
                duplicateLanes = [];
            }
            activeLaneNodes[lane] = node.Parent!;
            rows.Add(
                new ThreadGraphRow {
                    Node = node,
                    Lane = lane,
                    ParentLane = null,
                    PayloadHash = node.PayloadHash,
                    BranchLanes = beforeLanes,
                    ActiveLanes = CurrentActiveLaneIndices(
                        activeLaneNodes
                    ),
                    IsFork = duplicateLanes.Count > 0,
                    DuplicateLanes = duplicateLanes,
                }
            );
        }
        // Lanes are never removed, so this count is the widest the layout became.
        return new ThreadGraphLayout {
            Rows = rows,
            LaneCount = activeLaneNodes.Count,
        };
    }

    /// <summary>
    /// Gives each message an effective time at least one tick after its parent's, then sorts by
    /// that time. Example: a parent at 10:00 with a reply stamped 09:59 gives the reply 10:00 plus
    /// one tick, so the reply sorts right after its parent. LINQ OrderBy is stable, so messages
    /// with equal effective times keep the depth-first order in which they were collected.
    /// </summary>
    private static List<MailThreadNode> OrderRepliesAfterParents(
        IEnumerable<MailThreadNode> roots
    ) {
        Dictionary<MailThreadNode, DateTimeOffset> effective = [];
        List<MailThreadNode> all = [];
        foreach (MailThreadNode root in roots.OrderBy(
            static node => node.SortAtUtc)) {
            CollectEffectiveTimes(root);
        }
        return all
            .OrderBy(node => effective[node])
            .ToList();

        // Recurses depth first, so a node's effective time is stored before any of its replies are
        // visited.
        void CollectEffectiveTimes(MailThreadNode node) {
            // A reply that is not later than its parent is placed just after it.
            DateTimeOffset effectiveAt =
                node.SortAtUtc;
            if (node.Parent is not null &&
                effective.TryGetValue(node.Parent, out DateTimeOffset
                    parentAt) &&
                effectiveAt <= parentAt) {
                effectiveAt = parentAt.AddTicks(1);
            }
            effective[node] = effectiveAt;
            all.Add(node);
            // Stable sort equal times to preserve logical input order.
            foreach (MailThreadNode reply in node.Replies.OrderBy(
                static child => child.SortAtUtc)) {
                CollectEffectiveTimes(reply);
            }
        }
    }

    /// <summary>
    /// Used by the reverse layout: reuses the lowest empty lane, or appends a new one.
    /// </summary>
    private static int AllocateLane(
        List<MailThreadNode> lanes
    ) {
        for (int i = 0; i < lanes.Count; i++) {
            if (lanes[i] is null) {
                return i;
            }
        }
        lanes.Add(null!);
        return lanes.Count - 1;
    }

    /// <summary>
    /// The search begins at start so that a fork lands to the right of its parent. The chosen
    /// lane's count is reset to zero before the caller adds the new node's replies.
    /// </summary>
    private static int AllocateLane(
        List<MailThreadNode> lanes,
        List<int> refCounts,
        int start = 0
    ) {
        for (int i = Math.Max(0, start); i < lanes.Count; i++) {
            if (lanes[i] is null) {
                refCounts[i] = 0;
                return i;
            }
        }
        lanes.Add(null!);
        refCounts.Add(0);
        return lanes.Count - 1;
    }

    /// <summary>
    /// Returns a new list on each call, so every row keeps a snapshot that later lane changes do
    /// not alter.
    /// </summary>
    private static IReadOnlyList<int> CurrentActiveLaneIndices(
        List<MailThreadNode> lanes
    ) {
        List<int> result = [];
        for (int i = 0; i < lanes.Count; i++) {
            if (lanes[i] is not null) {
                result.Add(i);
            }
        }
        return result;
    }
}
