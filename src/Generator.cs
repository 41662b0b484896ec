/*
 * Spreads points over a rectangle so that no two lie closer than a minimum distance, using
 * Poisson-disc sampling. Points clears the three static collections, seeds one random point inside
 * the margin, then repeatedly picks a random active point and tries a fixed number of candidates
 * at one to two times the minimum distance from it. A candidate is kept if it lies inside the
 * margin and the grid shows no accepted point too close; kept points become active too. A point
 * leaves the active list after its tries, and sampling ends when none remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace GenArt004
{
    public class Generator
    {
        private static PointCollection ActivePoints;
        private static PointCollection ValidPoints;
        private static Point?[,] Grid;
        public static Random rnd = new Random();
        

        public static PointCollection Points(double Width, double Height, int MinDistance, int AttemptsPerPoint, double Margin)
        {
            // A cell no larger than MinDistance/√2 has a diagonal of at most MinDistance, so a
            // cell holds at most one accepted point; MinDistance 5 gives 3.54, truncated to 3.
            int GridCellSize = (int)(MinDistance / Math.Sqrt(2));
            ActivePoints = new PointCollection();
            ValidPoints = new PointCollection();
            // The extra cell per axis covers coordinates up to the full size; 640 / 3 gives 213 +
            // 1 = 214 cells.
            Grid = new Point?[(int)(Width / GridCellSize) + 1, (int)(Height / GridCellSize) + 1];
            // The upper bound of Next is exclusive, so with width 640 and margin 16 the seed X
            // falls in 16 to 623.
            AddPoint(GridCellSize, new Point(rnd.Next((int)Margin, (int)(Width - Margin)), 
                rnd.Next((int)Margin, (int)(Height - Margin))));
            while (ActivePoints.Count > 0)
            {
                Point CurrentPoint = ActivePoints[rnd.Next(0, ActivePoints.Count)];
                for (int attempt = 0; attempt < AttemptsPerPoint; attempt++)
                {
                    Point NewPoint = NewPointInDisc(CurrentPoint, MinDistance);
                    if (FreeOfNeighbours(Width, Height, GridCellSize, NewPoint, MinDistance, Margin)) AddPoint(GridCellSize, NewPoint);
                }
                // The point is retired after its tries whether or not any candidate was kept.
                ActivePoints.Remove(CurrentPoint);
            }
            return ValidPoints;
        }

        private static void AddPoint(int GridCellSize, Point Point)
        {
            ActivePoints.Add(Point);
            ValidPoints.Add(Point);
            Grid[(int)(Point.X / GridCellSize), (int)(Point.Y / GridCellSize)] = Point;
        }

        private static Point NewPointInDisc(Point Point, int MinDistance)
        {
            Matrix RandomRotationMatrix = Matrix.Identity;
            // Rotate takes degrees, so directions come only in whole-degree steps.
            RandomRotationMatrix.Rotate(rnd.Next(0, 360));
            Vector RandomUnitVector = RandomRotationMatrix.Transform(new Vector(1, 0));
            // The distance is a whole number from MinDistance to 2 × MinDistance inclusive, 5 to
            // 10 for MinDistance 5.
            return Point + RandomUnitVector * rnd.Next(MinDistance, (2 * MinDistance) + 1);
        }

        private static bool FreeOfNeighbours(double Width, double Height, int GridCellSize, Point Point, int MinDistance, double Margin)
        {
            if (Point.X < Margin || Point.X >= Width - Margin || Point.Y < Margin ||
                    Point.Y >= Height - Margin || NeighbourTooClose(GridCellSize, Point, MinDistance))
                return false;
            else return true;
        }

        private static bool NeighbourTooClose(int GridCellSize, Point Point, int MinDistance)
        {
            int PointGridX = (int)(Point.X / GridCellSize);
            int PointGridY = (int)(Point.Y / GridCellSize);

            // Two cells each way covers the minimum distance in the example: MinDistance 5 over
            // cells of 3 reaches 1.67 cells.
            for (int x = PointGridX - 2; x <= PointGridX + 2; x++)
                for (int y = PointGridY - 2; y <= PointGridY + 2; y++)
                    if (x >= 0 && x < Grid.GetLength(0) && y >= 0 && y < Grid.GetLength(1))
                        if (Grid[x, y] != null)
                            if (TooClose(Grid[x, y], Point, MinDistance)) return true;
            return false;
        }

        private static bool TooClose(Point? P1, Point P2, int MinDistance)
        {
            double X = P2.X - P1.Value.X;
            double Y = P2.Y - P1.Value.Y;
            // Comparing squared lengths avoids a square root; a point exactly MinDistance away is
            // accepted.
            return X * X + Y * Y < MinDistance * MinDistance;
        }
    }
}
