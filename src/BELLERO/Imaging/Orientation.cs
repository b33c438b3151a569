namespace BELLERO.Imaging
{
    /// <summary>
    /// EXIF orientation (tag 274): where row 0 and column 0 of the stored image lie when shown.
    /// </summary>
    public enum Orientation
    {
        TopLeft = 1,
        TopRight = 2,
        BottomRight = 3,
        BottomLeft = 4,
        LeftTop = 5,
        RightTop = 6,
        RightBottom = 7,
        LeftBottom = 8,
    }
}
