/*
 * A WPF user control that hosts a virtual image view and acts both as that view's outward face and
 * as the container where its drawing windows are placed. The constructor creates the inner view,
 * hands this panel to it as its drawing-window container and starts with a single cell. Drawing
 * windows then enter and leave ImageGrid through AddDrawingWnd and RemoveDrawingWnd. The
 * controller, container, invalidate, save and load members pass through to the inner view. After a
 * successful split or load, and in ImageGrid_SizeChanged, the inner view's cells are laid out
 * again to ImageGrid's actual size.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace NovelQCGeneralControl
{
    /// <summary>
    /// NovelQCImagePanel.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class NovelQCImagePanel : UserControl, NovelImageInterface.INovelGeneralImageView, NovelImageInterface.INovelDrawingWndContainer
    {        
        public string ImageViewTitle { get; set; }
        /// <summary>
        /// Inner view that receives every delegated call; it is assigned once, in the constructor.
        /// </summary>
        private NovelImageInterface.INovelGeneralImageView _ImageView = null;
        public NovelQCImagePanel()
        {
            InitializeComponent();

            // Points the markup's bindings at the panel's own properties, such as ImageViewTitle.
            DataContext = this;

            _ImageView = new NovelImageWindowNS.NovelVirtualImageView();
            // Hands this panel to the inner view as the container for its drawing windows.
            _ImageView.DrawingWndContainer = this;

            // ImageGrid is usually not measured yet, so ActualWidth and ActualHeight are 0 here;
            // the real layout comes later from ImageGrid_SizeChanged.
            Split(1, 1);
        }
        public NovelImageInterface.INovelGeneralImageViewController ImageViewController
        {
            get { return _ImageView.ImageViewController; }
            set { _ImageView.ImageViewController = value; }
        }
        /// <summary>
        /// Setting this replaces the panel as the inner view's container, which the constructor set
        /// to this.
        /// </summary>
        public NovelImageInterface.INovelDrawingWndContainer DrawingWndContainer 
        {
            get { return _ImageView.DrawingWndContainer; }
            set { _ImageView.DrawingWndContainer = value; }
        }

        public void AddDrawingWnd(NovelImageInterface.INovelGeneralDrawingWnd drawingWnd)
        {
            // Only drawing windows that are WPF elements can be hosted; any other implementation
            // is silently ignored.
            UIElement nativeWnd = drawingWnd as UIElement;
            if (nativeWnd != null)
            {
                ImageGrid.Children.Add(nativeWnd);
            }
        }   

        public void InvalidateDrawingWnd()
        {
            _ImageView.InvalidateDrawingWnd();
        }
        /// <summary>
        /// Unlike the other view members, this moves the panel itself rather than the inner view,
        /// by using a top-left margin and an explicit size.
        /// </summary>
        public void MoveView(double l, double t, double w, double h)
        {
            Margin = new Thickness(l, t, 0, 0);
            Width = w;
            Height = h;
        }

        public void RemoveDrawingWnd(NovelImageInterface.INovelGeneralDrawingWnd drawingWnd)
        {
            UIElement nativeWnd = drawingWnd as UIElement;
            if (nativeWnd != null)
            {
                ImageGrid.Children.Remove(nativeWnd);
            }
        }

        /// <summary>
        /// Returns false when there is no inner view or it rejects the split. On success the cells
        /// get the grid's current size at once, e.g. a 600x400 ImageGrid gives MoveView(0, 0, 600,
        /// 400).
        /// </summary>
        public bool Split(int nRows, int nCols)
        {
            bool ret = false;
            if (_ImageView != null)
            {
                ret = _ImageView.Split(nRows, nCols);
                if (ret == true)
                {
                    _ImageView.MoveView(0, 0, ImageGrid.ActualWidth, ImageGrid.ActualHeight);
                }
            }
            return ret;
        }

        public bool SaveGrid(string strGridFile)
        {
            return _ImageView.SaveGrid(strGridFile);
        }

        /// <summary>
        /// On success the loaded cells are laid out at once to the grid's size, as Split does.
        /// </summary>
        public bool LoadGrid(string strGridFile)
        {
            bool ret = _ImageView.LoadGrid(strGridFile);
            if (ret == true)
            {
                _ImageView.MoveView(0, 0, ImageGrid.ActualWidth, ImageGrid.ActualHeight);
            }
            return ret;
        }

        /// <summary>
        /// Keeps the inner view's cells matched to the grid after every resize.
        /// </summary>
        private void ImageGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (_ImageView != null)
            {
                _ImageView.MoveView(0, 0, ImageGrid.ActualWidth, ImageGrid.ActualHeight);
            }
        }
    }
}
