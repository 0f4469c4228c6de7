// Stand-in for the maker's NovelImageWindowNS library: a virtual image view that splits into a grid
// of drawing windows and lays them out. The drawing window draws a thin frame only; it stands in for
// the maker's image renderer, which is not rebuilt.
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media;

namespace NovelImageWindowNS
{
    public class NovelVirtualImageView : NovelImageInterface.INovelGeneralImageView
    {
        private List<NovelDrawingWnd> _DrawingWnds = new List<NovelDrawingWnd>();
        private int _Rows = 0;
        private int _Cols = 0;

        public NovelImageInterface.INovelGeneralImageViewController ImageViewController { get; set; }
        public NovelImageInterface.INovelDrawingWndContainer DrawingWndContainer { get; set; }

        /// <summary>
        /// Fewer than one row or column leaves the layout as it is and returns false.
        /// </summary>
        public bool Split(int nRows, int nCols)
        {
            bool ret = false;
            if (nRows >= 1 && nCols >= 1)
            {
                foreach (NovelDrawingWnd drawingWnd in _DrawingWnds)
                {
                    DrawingWndContainer.RemoveDrawingWnd(drawingWnd);
                }
                _DrawingWnds.Clear();
                _Rows = nRows;
                _Cols = nCols;
                for (int i = 0; i < nRows * nCols; i++)
                {
                    NovelDrawingWnd drawingWnd = new NovelDrawingWnd();
                    _DrawingWnds.Add(drawingWnd);
                    DrawingWndContainer.AddDrawingWnd(drawingWnd);
                }
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Window i takes the cell in column i % nCols and row i / nCols of the rectangle.
        /// </summary>
        public void MoveView(double l, double t, double w, double h)
        {
            double cellWidth = w / _Cols;
            double cellHeight = h / _Rows;
            for (int i = 0; i < _DrawingWnds.Count; i++)
            {
                _DrawingWnds[i].MoveView(l + (i % _Cols) * cellWidth, t + (i / _Cols) * cellHeight, cellWidth, cellHeight);
            }
        }

        /// <summary>
        /// Writes the current rows and columns as plain text, such as "2 3"; false when the file
        /// cannot be written.
        /// </summary>
        public bool SaveGrid(string strGridFile)
        {
            bool ret = false;
            try
            {
                File.WriteAllText(strGridFile, _Rows + " " + _Cols);
                ret = true;
            }
            catch (IOException)
            {
            }
            return ret;
        }

        /// <summary>
        /// Splits by the rows and columns that SaveGrid wrote; false, with the layout unchanged, when
        /// the file is missing or does not hold a valid split.
        /// </summary>
        public bool LoadGrid(string strGridFile)
        {
            bool ret = false;
            try
            {
                string[] parts = File.ReadAllText(strGridFile).Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries);
                int nRows;
                int nCols;
                if (parts.Length == 2 && int.TryParse(parts[0], out nRows) && int.TryParse(parts[1], out nCols))
                {
                    ret = Split(nRows, nCols);
                }
            }
            catch (IOException)
            {
            }
            return ret;
        }

        public void InvalidateDrawingWnd()
        {
            foreach (NovelDrawingWnd drawingWnd in _DrawingWnds)
            {
                drawingWnd.InvalidateDrawingWnd();
            }
        }
    }

    /// <summary>
    /// Stand-in drawing window: a frame placed by Margin, Width and Height, aligned left and top.
    /// </summary>
    public class NovelDrawingWnd : FrameworkElement, NovelImageInterface.INovelGeneralDrawingWnd
    {
        private static readonly Pen _FramePen = new Pen(Brushes.Gray, 1);

        public NovelDrawingWnd()
        {
            HorizontalAlignment = HorizontalAlignment.Left;
            VerticalAlignment = VerticalAlignment.Top;
        }

        public void MoveView(double l, double t, double w, double h)
        {
            Margin = new Thickness(l, t, 0, 0);
            Width = w;
            Height = h;
        }

        public void InvalidateDrawingWnd()
        {
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            drawingContext.DrawRectangle(null, _FramePen, new Rect(0.5, 0.5, System.Math.Max(0, ActualWidth - 1), System.Math.Max(0, ActualHeight - 1)));
        }
    }
}
