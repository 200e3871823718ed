/*
 * Draws one row of a thread graph as a WPF element. OnRender draws, in order, curves from merging
 * lanes into the row's lane, a connector from the parent lane, vertical segments for lanes above
 * and below the node, and finally the node itself. Each render builds a palette by checking the
 * luminance of SurfaceBrush, then picks lane colours by lane index modulo the palette size. Lane x
 * positions and Bezier shapes come from ThreadGraphGeometry. Vertical segments end at the row's
 * top and bottom edges so they meet the same lane in the neighbouring rows.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using DrasaVan.Core.Threading;
using DrasaVan.ViewModels;

namespace DrasaVan.Controls;

/// <summary>
/// One row's slice of the thread graph, drawn lane by lane so that the
/// vertical bars emerge from adjacency between consecutive rows. Pens,
/// brushes and the lane palettes are frozen once and shared.
/// </summary>
public sealed class ThreadGraphCell : FrameworkElement
{
    /// <summary>
    /// The row data to draw; because of AffectsRender, setting a new row redraws the cell, and a
    /// null row draws nothing.
    /// </summary>
    public static readonly DependencyProperty RowProperty = DependencyProperty.Register(
        StringDecoder.Decode(new byte[]{146, 92, 195}, new byte[]{192, 51, 180, 46, 18, 221, 209, 69, 69, 144, 187, 32, 73, 212, 41, 251}), typeof(ThreadGraphRowViewModel), typeof(ThreadGraphCell),
        new FrameworkPropertyMetadata(
            null, FrameworkPropertyMetadataOptions.AffectsRender));

    /// <summary>
    /// Background colour the cell sits on; its luminance chooses the light or dark lane palette,
    /// and its colour is also used for the ring around each node.
    /// </summary>
    public static readonly DependencyProperty SurfaceBrushProperty = DependencyProperty.Register(
        StringDecoder.Decode(new byte[]{105, 240, 220, 207, 226, 94, 216, 34, 16, 220, 58, 13}, new byte[]{58, 133, 174, 169, 131, 61, 189, 96, 98, 169, 73, 101, 101, 84, 53, 205}), typeof(Brush), typeof(ThreadGraphCell),
        new FrameworkPropertyMetadata(
            null, FrameworkPropertyMetadataOptions.AffectsRender));

    /// <summary>Colour for the seed ring.</summary>
    public static readonly DependencyProperty AccentBrushProperty = DependencyProperty.Register(
        StringDecoder.Decode(new byte[]{89, 73, 44, 153, 55, 56, 234, 254, 1, 23, 219}, new byte[]{24, 42, 79, 252, 89, 76, 168, 140, 116, 100, 179, 220, 14, 109, 194, 57}), typeof(Brush), typeof(ThreadGraphCell),
        new FrameworkPropertyMetadata(
            null, FrameworkPropertyMetadataOptions.AffectsRender));

    public ThreadGraphRowViewModel? Row
    {
        get { return (ThreadGraphRowViewModel?)GetValue(RowProperty); }
        set { SetValue(RowProperty, value); }
    }

    public Brush? SurfaceBrush
    {
        get { return (Brush?)GetValue(SurfaceBrushProperty); }
        set { SetValue(SurfaceBrushProperty, value); }
    }

    public Brush? AccentBrush
    {
        get { return (Brush?)GetValue(AccentBrushProperty); }
        set { SetValue(AccentBrushProperty, value); }
    }

    /// <summary>
    /// The colours are parsed by ColorConverter when the type is initialised, and lanes cycle
    /// through them; with seven entries, lane 9 uses index 2.
    /// </summary>
    private static readonly Pen[] DarkSurfacePens = CreatePens(
        StringDecoder.Decode(new byte[]{137, 247, 69, 43, 173, 209, 112, 86, 240}, new byte[]{170, 177, 3, 29, 239, 147, 70, 16, 197, 33, 196, 17, 150, 130, 240, 235}),
        StringDecoder.Decode(new byte[]{208, 137, 137, 173, 199, 168, 153, 213, 7}, new byte[]{243, 207, 207, 154, 133, 236, 161, 237, 65, 30, 12, 127, 91, 190, 7, 39}),
        StringDecoder.Decode(new byte[]{105, 226, 203, 86, 107, 136, 60, 79, 75}, new byte[]{74, 164, 141, 16, 94, 201, 5, 120, 13, 75, 34, 132, 76, 13, 238, 63}),
        StringDecoder.Decode(new byte[]{200, 45, 134, 161, 111, 252, 119, 121, 195}, new byte[]{235, 107, 192, 226, 89, 189, 71, 63, 245, 107, 99, 96, 148, 26, 49, 75}),
        StringDecoder.Decode(new byte[]{51, 154, 128, 142, 186, 95, 200, 249, 222}, new byte[]{16, 220, 198, 203, 255, 27, 252, 192, 152, 33, 34, 85, 65, 185, 120, 186}),
        StringDecoder.Decode(new byte[]{81, 244, 183, 109, 40, 9, 125, 98, 83}, new byte[]{114, 178, 241, 40, 108, 49, 74, 91, 101, 249, 90, 169, 175, 65, 224, 239}),
        StringDecoder.Decode(new byte[]{167, 62, 225, 255, 97, 71, 13, 66, 135}, new byte[]{132, 120, 167, 199, 35, 3, 56, 1, 198, 3, 8, 169, 167, 86, 166, 130}));

    private static readonly Pen[] LightSurfacePens = CreatePens(
        StringDecoder.Decode(new byte[]{82, 194, 171, 124, 95, 166, 234, 2, 243}, new byte[]{113, 132, 237, 77, 25, 145, 172, 65, 199, 50, 54, 23, 42, 63, 166, 130}),
        StringDecoder.Decode(new byte[]{201, 43, 252, 101, 237, 30, 87, 201, 129}, new byte[]{234, 109, 186, 87, 168, 39, 21, 252, 182, 217, 194, 154, 183, 96, 179, 81}),
        StringDecoder.Decode(new byte[]{11, 42, 17, 209, 209, 100, 151, 118, 129}, new byte[]{40, 108, 87, 146, 232, 82, 214, 68, 196, 96, 132, 62, 146, 35, 210, 81}),
        StringDecoder.Decode(new byte[]{24, 214, 85, 229, 170, 127, 228, 20, 252}, new byte[]{59, 144, 19, 210, 235, 75, 162, 87, 204, 227, 58, 91, 186, 197, 94, 113}),
        StringDecoder.Decode(new byte[]{149, 206, 231, 89, 127, 59, 138, 46, 196}, new byte[]{182, 136, 161, 24, 71, 3, 187, 31, 133, 185, 55, 172, 97, 3, 159, 219}),
        StringDecoder.Decode(new byte[]{47, 181, 139, 177, 38, 142, 225, 95, 12}, new byte[]{12, 243, 205, 242, 22, 189, 216, 109, 78, 188, 245, 51, 38, 240, 69, 217}),
        StringDecoder.Decode(new byte[]{115, 93, 122, 146, 84, 41, 156, 78, 228}, new byte[]{80, 27, 60, 163, 18, 17, 223, 118, 208, 94, 199, 184, 134, 80, 85, 74}));

    /// <summary>
    /// Reuses each pen's frozen brush, so a node's fill always matches its lane's line colour and
    /// the indexes line up with the pens.
    /// </summary>
    private static readonly Brush[] DarkSurfaceBrushes =
        System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(DarkSurfacePens, pen => pen.Brush));

    private static readonly Brush[] LightSurfaceBrushes =
        System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(LightSurfacePens, pen => pen.Brush));

    /// <summary>
    /// Resource references let both brushes follow theme resources; when a resource changes,
    /// AffectsRender triggers a redraw with a rebuilt palette.
    /// </summary>
    public ThreadGraphCell()
    {
        SetResourceReference(SurfaceBrushProperty, StringDecoder.Decode(new byte[]{9, 62, 234, 47, 212, 5, 99, 105, 50, 182, 232, 42, 185, 36, 111, 40, 63, 63, 224}, new byte[]{74, 81, 132, 91, 181, 108, 13, 12, 64, 244, 137, 73, 210, 67, 29, 71}));
        SetResourceReference(AccentBrushProperty, StringDecoder.Decode(new byte[]{206, 180, 118, 160, 193, 20, 175, 126, 223, 179, 45, 75, 102, 121, 160, 243, 255, 190, 127, 166, 220, 14, 173, 94}, new byte[]{141, 219, 24, 212, 179, 123, 195, 58, 186, 213, 76, 62, 10, 13, 230, 156}));
    }

    /// <summary>
    /// Bundles the colours for one render pass: lane pens and matching fills, plus the node outline
    /// and seed-ring pens built from the current brushes.
    /// </summary>
    private readonly record struct LanePalette(
        Pen[] Pens,
        Brush[] Brushes,
        Pen Outline,
        Pen SeedRing)
    {
        /// <summary>
        /// Math.Abs before the modulo keeps a negative lane in range; with seven pens, lane -3 maps
        /// to index 3 and lane 10 also maps to index 3.
        /// </summary>
        public Pen PenFor(int lane)
        {
            return Pens[System.Math.Abs(lane) % Pens.Length];
        }

        public Brush BrushFor(int lane)
        {
            return Brushes[System.Math.Abs(lane) % Brushes.Length];
        }
    }

    /// <summary>
    /// Every lane pen gets the same 1.6 thickness and round caps from CreatePen.
    /// </summary>
    private static Pen[] CreatePens(params string[] colors)
    {
        return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(colors, color => CreatePen(color, 1.6)));
    }

    /// <summary>
    /// Runs on every OnRender. If SurfaceBrush is not a SolidColorBrush, it falls back to RGB
    /// 35,35,35, whose luminance of about 0.137 selects the dark palette. With no usable accent,
    /// the seed ring is black on a light surface and white on a dark one.
    /// </summary>
    private LanePalette BuildPalette()
    {
        Color surface = (SurfaceBrush as SolidColorBrush)?.Color ?? Color.FromRgb(35, 35, 35);
        bool isLightSurface = Luminance(surface) > 0.5;
        Pen outline = CreatePen(surface, 2.0);
        Color accent = (AccentBrush as SolidColorBrush)?.Color
                         ?? (isLightSurface ? Colors.Black : Colors.White);

        if (!isLightSurface)
        {
            return new LanePalette(DarkSurfacePens, DarkSurfaceBrushes, outline, CreatePen(accent, 1.5));
        }

        return new LanePalette(LightSurfacePens, LightSurfaceBrushes, outline, CreatePen(accent, 1.5));
    }

    /// <summary>
    /// Weighted sum of the channels scaled to 0..1; white gives (0.299+0.587+0.114)·255/255 = 1.0
    /// and black gives 0, and only values strictly above 0.5 count as light.
    /// </summary>
    private static double Luminance(Color color)
    {
        return (0.299 * color.R + 0.587 * color.G + 0.114 * color.B) / 255.0;
    }

    /// <summary>
    /// Freezing makes the brush and pen unmodifiable so they can be shared across renders; round
    /// caps let segments from adjacent rows join without visible seams.
    /// </summary>
    private static Pen CreatePen(Color color, double thickness)
    {
        SolidColorBrush brush = new SolidColorBrush(color);
        brush.Freeze();
        Pen pen = new Pen(brush, thickness) { StartLineCap = PenLineCap.Round, EndLineCap = PenLineCap.Round };
        pen.Freeze();
        return pen;
    }

    /// <summary>
    /// Same as the Color overload, except the colour is first parsed from its string form.
    /// </summary>
    private static Pen CreatePen(string color, double thickness)
    {
        SolidColorBrush brush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(color));
        brush.Freeze();
        Pen pen = new Pen(brush, thickness) { StartLineCap = PenLineCap.Round, EndLineCap = PenLineCap.Round };
        pen.Freeze();
        return pen;
    }

    private static double LaneX(int lane)
    {
        return ThreadGraphGeometry.LaneX(lane);
    }

    private static Point ToPoint(GraphPoint point)
    {
        return new Point(point.X, point.Y);
    }

    /// <summary>
    /// The node is drawn last so it sits on top of every line that passes through its centre. A
    /// zero or negative ActualHeight skips drawing, since no midpoint exists yet.
    /// </summary>
    protected override void OnRender(DrawingContext drawingContext)
    {
        ThreadGraphRowViewModel? row = Row;
        if (row == null)
        {
            return;
        }

        double height = ActualHeight;
        if (height <= 0)
        {
            return;
        }

        double mid = height / 2.0;
        LanePalette palette = BuildPalette();
        // Stores where each merging lane's curve starts, so that lane's vertical line from the top
        // stops there instead of running on to the midpoint.
        Dictionary<int, double> lineBottomByThisLane = new Dictionary<int, double>();
        foreach (int mergingLane in row.MergingLanes)
        {
            // A merging lane equal to the row's own lane gets no curve; its line simply comes
            // straight down through LanesBefore.
            if (mergingLane != row.Lane)
            {
                BranchCurve branchCurve = ThreadGraphGeometry.Branch(LaneX(mergingLane), LaneX(row.Lane), mid, 14.0);
                lineBottomByThisLane[mergingLane] = branchCurve.Start.Y;
                DrawCurve(drawingContext, branchCurve, palette.PenFor(mergingLane));
            }
        }

        // A negative ParentLane, or a parent in the same lane, draws no connector.
        if (row.ParentLane >= 0 && row.ParentLane != row.Lane)
        {
            DrawParentConnector(drawingContext, row.ParentLane, row.Lane, mid, palette);
        }

        foreach (int lane in row.LanesBefore)
        {
            // Lanes without a merge curve run from the top edge to the midpoint; merging lanes
            // stop at the start of their curve.
            double bottom = (lineBottomByThisLane.TryGetValue(lane, out double merge) ? merge : mid);
            drawingContext.DrawLine(palette.PenFor(lane), new Point(LaneX(lane), 0.0), new Point(LaneX(lane), bottom));
        }

        // These run from the midpoint to the bottom edge, where the next row's segment for the
        // same lane begins at its top.
        foreach (int lane in row.LanesAfter)
        {
            drawingContext.DrawLine(palette.PenFor(lane), new Point(LaneX(lane), mid), new Point(LaneX(lane), height));
        }

        DrawNode(drawingContext, row, mid, palette);
    }

    /// <summary>
    /// Strokes a single unfilled, open cubic Bezier; the geometry is frozen before it is handed to
    /// the drawing context.
    /// </summary>
    private static void DrawCurve(DrawingContext drawingContext, BranchCurve curve, Pen pen)
    {
        StreamGeometry geometry = new StreamGeometry();
        using (StreamGeometryContext context = geometry.Open())
        {
            context.BeginFigure(ToPoint(curve.Start), isFilled: false, isClosed: false);
            context.BezierTo(ToPoint(curve.Control1), ToPoint(curve.Control2), ToPoint(curve.End), isStroked: true, isSmoothJoin: false);
        }
        geometry.Freeze();
        drawingContext.DrawGeometry(null, pen, geometry);
    }

    private static void DrawParentConnector(DrawingContext drawingContext, int parentLane, int lane, double mid, LanePalette palette)
    {
        // Uses the same 14.0 shape argument as merge curves, but is coloured by the child's lane
        // rather than the parent's.
        BranchCurve curve = ThreadGraphGeometry.Branch(LaneX(parentLane), LaneX(lane), mid, 14.0);
        DrawCurve(drawingContext, curve, palette.PenFor(lane));
    }

    /// <summary>
    /// Base radius is 4.5, or 5.5 when unread. The seed ring sits 3.0 further out, at 7.5 or 8.5.
    /// The fill uses the lane brush and the outline uses the 2.0-thick surface-coloured pen.
    /// </summary>
    private static void DrawNode(DrawingContext drawingContext, ThreadGraphRowViewModel row, double mid, LanePalette palette)
    {
        Point center = new Point(LaneX(row.Lane), mid);
        double r = 4.5;
        if (row.IsUnread)
        {
            r += 1.0;
        }

        drawingContext.DrawEllipse(palette.BrushFor(row.Lane), palette.Outline, center, r, r);
        if (row.IsSeed)
        {
            drawingContext.DrawEllipse(null, palette.SeedRing, center, r + 3.0, r + 3.0);
        }
    }
}
