// Stand-in for the maker's NovelImageInterface library: only the members that NovelQCGeneralControl
// and the stand-in virtual view call.
namespace NovelImageInterface
{
    public interface INovelGeneralImageView
    {
        INovelGeneralImageViewController ImageViewController { get; set; }
        INovelDrawingWndContainer DrawingWndContainer { get; set; }
        void InvalidateDrawingWnd();
        void MoveView(double l, double t, double w, double h);
        bool Split(int nRows, int nCols);
        bool SaveGrid(string strGridFile);
        bool LoadGrid(string strGridFile);
    }

    public interface INovelDrawingWndContainer
    {
        void AddDrawingWnd(INovelGeneralDrawingWnd drawingWnd);
        void RemoveDrawingWnd(INovelGeneralDrawingWnd drawingWnd);
    }

    public interface INovelGeneralDrawingWnd
    {
        void MoveView(double l, double t, double w, double h);
        void InvalidateDrawingWnd();
    }

    /// <summary>
    /// Handed in by the caller; nothing calls a member of it.
    /// </summary>
    public interface INovelGeneralImageViewController
    {
    }
}
