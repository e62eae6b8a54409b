// Stands in for the Windows Phone platform's Ellipse and Path shapes and the path geometry
// (PathGeometry, PathFigure, ArcSegment) that GamesHub.View's RadialProgressBar and pages use. They
// keep the values they are given; nothing is drawn.
namespace System.Windows.Shapes
{
    using System.Windows.Media;

    public sealed class Ellipse : Shape
    {
    }

    public sealed class Path : Shape
    {
        public Geometry Data { get; set; }
    }
}

namespace System.Windows.Media
{
    using System.Collections.ObjectModel;
    using System.Windows;

    public enum SweepDirection
    {
        Counterclockwise = 0,
        Clockwise = 1,
    }

    public abstract class Geometry : DependencyObject
    {
    }

    public sealed class PathGeometry : Geometry
    {
        public PathGeometry()
        {
            this.Figures = new PathFigureCollection();
        }

        public PathFigureCollection Figures { get; set; }
    }

    public sealed class PathFigureCollection : Collection<PathFigure>
    {
    }

    public sealed class PathFigure : DependencyObject
    {
        public PathFigure()
        {
            this.Segments = new PathSegmentCollection();
        }

        public Point StartPoint { get; set; }

        public bool IsClosed { get; set; }

        public PathSegmentCollection Segments { get; set; }
    }

    public abstract class PathSegment : DependencyObject
    {
    }

    public sealed class PathSegmentCollection : Collection<PathSegment>
    {
    }

    public sealed class ArcSegment : PathSegment
    {
        public Point Point { get; set; }

        public Size Size { get; set; }

        public bool IsLargeArc { get; set; }

        public SweepDirection SweepDirection { get; set; }
    }
}
