/*
 * Lists the four image corners, plus None, as positions.
 */
namespace DataModule
{
    #region Position
    public enum PositionType
    {
        None = 0,
        LeftTop,
        RightTop,
        RightBottom,
        LeftBottom,
    }
    #endregion

    
}
