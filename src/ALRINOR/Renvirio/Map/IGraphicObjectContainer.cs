using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.Map
{
    /// <summary>
    /// Represents a container of graphic objects.
    /// </summary>
    [Guid("4007C0F2-4CA5-4E18-A78D-75771230DAFF")]
    public interface IGraphicObjectContainer
    {
        /// <summary>Number of objects in this container</summary>
        int NumObjects { get; }

        /// <summary>Gets an index of an object.</summary>
        /// <param name="nIndex">Index of the object</param>
        /// <returns>The object stored at the index</returns>
        IGraphicObject GetObject(int nIndex);

        /// <summary>Searches for an object with specified id.</summary>
        /// <param name="nId">Id of the object</param>
        /// <returns>The object stored with the id, if any. Null otherwise.</returns>
        IGraphicObject GetObjectById(long nId);

        /// <summary>Adds an object to the end of the container.</summary>
        /// <param name="Obj">Object to add</param>
        void AddObject(IGraphicObject Obj);

        /// <summary>Insertes an object at a specified index.</summary>
        /// <param name="nIndex">Index to insert at</param>
        /// <param name="Obj">Object to insert</param>
        void InsertObject(int nIndex, IGraphicObject Obj);

        /// <summary>Moves an object to another index.</summary>
        /// <param name="Obj">Object to move</param>
        /// <param name="nTgtIndex">Target index</param>
        void MoveObject(IGraphicObject Obj, int nTgtIndex);

        /// <summary>Removes the specified object.</summary>
        /// <param name="Obj">Object to remove</param>
        /// <remarks>If object is not in the container, nothing happens.
        /// </remarks>
        void RemoveObject(IGraphicObject Obj);
        void RemoveObjectById(long nId);

        /// <summary>Removes the object at the specified index.</summary>
        /// <param name="nIndex">Index of the object to remove</param>
        /// <remarks>If nIndex is out of bounds, nothing happens.</remarks>
        void RemoveObjectAtIndex(int nIndex);

        /// <summary>Removes all objects from the container.</summary>
        void RemoveAllObjects();
    }

    #region Enumarations
    [Guid("399143B0-08C3-4B16-9463-7B9FAE298973")]
    public enum alrinorFillSymbolStyle
    {
        alrinorFillSymbolSolid = 0,
        alrinorFillSymbolChess = 1,
        alrinorFillSymbolSquare = 2,
        alrinorFillSymbolGrid = 3,
        alrinorFillSymbolCircle = 4,
        alrinorFillSymbolTriangle = 5,
        alrinorFillSymbolDiamond = 6,
        alrinorFillSymbolHorizontalLineSolid = 7,
        alrinorFillSymbolHorizontalLineDashed = 8,
        alrinorFillSymbolVerticalLineSolid = 9,
        alrinorFillSymbolVerticalLineDashed = 10,
        alrinorFillSymbolDiagonalLineUpSolid = 11,
        alrinorFillSymbolDiagonalLineUpDashed = 12,
        alrinorFillSymbolDiagonalLineDownSolid = 13,
        alrinorFillSymbolDiagonalLineDownDashed = 14,
        // The same values under the names SymbolExtensions uses.
        alrinorNullFillStyle = alrinorFillSymbolSolid,
        alrinorChessFillStyle = alrinorFillSymbolChess,
        alrinorGridFillStyle = alrinorFillSymbolSquare,
        alrinorInvertedGridFillStyle = alrinorFillSymbolGrid,
        alrinorCirclesFillStyle = alrinorFillSymbolCircle,
        alrinorTrianglesFillStyle = alrinorFillSymbolTriangle,
        alrinorDiamondsFillStyle = alrinorFillSymbolDiamond,
        alrinorHorizontalLinesFillStyle = alrinorFillSymbolHorizontalLineSolid,
        alrinorHorizontalDashedLinesFillStyle = alrinorFillSymbolHorizontalLineDashed,
        alrinorVerticalLinesFillStyle = alrinorFillSymbolVerticalLineSolid,
        alrinorVerticalDashedLinesFillStyle = alrinorFillSymbolVerticalLineDashed,
        alrinorLinesUpFillStyle = alrinorFillSymbolDiagonalLineUpSolid,
        alrinorLinesUpDashedFillStyle = alrinorFillSymbolDiagonalLineUpDashed,
        alrinorLinesDownFillStyle = alrinorFillSymbolDiagonalLineDownSolid,
        alrinorLinesDownDashedFillStyle = alrinorFillSymbolDiagonalLineDownDashed
    }

    [Guid("5AC9BBA3-419E-4359-9806-89A8D53654FC")]
    public enum alrinorLineSymbolStyle
    {
        alrinorLineSymbolSolid = 0,
        alrinorLineSymbolDashed = 1,
        alrinorLineSymbolDotted = 2,
        alrinorLineSymbolPattern = 3
    }

    [Guid("4269AFA4-B3A8-468F-B4AE-30D9EC3C8A19")]
    public enum alrinorPointSymbolStyle
    {
        alrinorPointSymbolCircle = 0,
        alrinorPointSymbolDoubleCircle = 1
    }

    [Guid("79B64338-A15E-4F33-A3E1-0C5864734AE0")]
    public enum alrinorTextSymbolStyle
    {
        alrinorTextSymbolRegular = 0x0,
        alrinorTextSymbolItalic = 0x1,
        alrinorTextSymbolBold = 0x2,
        alrinorTextSymbolUnderline = 0x4,
        alrinorTextSymbolStrikeThrough = 0x8
    }
    #endregion
}
