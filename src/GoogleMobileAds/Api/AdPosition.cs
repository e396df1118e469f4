/*
 * Lists where a banner may sit on screen: the top or bottom edge, or one of the four corners.
 */
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the position of a Banner ad on the screen.
    /// </summary>
    /// <remarks>SmartBanner ads may not support all the positions.</remarks>
    public enum AdPosition
    {
        Top,

        Bottom,

        TopLeft,

        TopRight,

        BottomLeft,

        BottomRight
    }
}
