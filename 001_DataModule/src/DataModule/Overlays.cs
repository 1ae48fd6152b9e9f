/*
 * Enumerations for overlay tools on an image: mouse event and drag phases, the kind of edit a hit
 * test selects, and the tool kinds themselves.
 */
using System.Runtime.CompilerServices;
using System.Windows;

namespace DataModule
{
    #region MouseEvent
    /// <summary>
    /// MouseEvent: target(userControl) -> image -> overlay.
    /// </summary>
    public enum MouseEventType
    {
        None = 0,
        LeftClickDown,
        LeftDoubleClick,
        Move,
        Drag,
        Drop,
    }
    public enum MouseDragType
    {
        DragStart = 0,
        DragMove,
        DragEnd,
        
        /// <summary>
        /// Members after DragEnd continue the numbering, so Move is 3 and RightDown is 4.
        /// </summary>
        Move, //여기는 Overlay Type의 Move 와 연관
        RightDown,
        MiddleDown,
        RightUp,
    }
    #endregion ~MouseEvent

    #region HitItemEditType
    public enum HitItemEditType
    {
        None = 0,
        Move,
        PointMove,
        TextMove,
        SizeNWSE,
        SizeNESW,
        FreeDrawCrop,
    }
    #endregion ~HitItemEditType

    #region OverlayType
    public enum OverlayType
    {
        /// <summary>
        /// None is 0 and so is the default value, which means an unassigned tool field holds no
        /// tool.
        /// </summary>
        None = 0,
        Move,
        Zoom,
        BrightContrast,
        Length,
        MultiLength,
        Angle,
        Memo,
        Ellipse,
        Rectangle,
        FreeDraw,
        Nerve,
        Arrow,
        GridLine,
        Crop,
        FineRotation
    }
    #endregion ~OverlayType
}
