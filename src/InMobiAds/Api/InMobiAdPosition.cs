/*
 * Seven screen anchor points for an ad, numbered 0 to 6 from top left to bottom right.
 */
namespace InMobiAds.Api
{
    public enum InMobiAdPosition
    {
        TopLeft = 0, 
        TopCenter, 
        TopRight, 
        Centered, 
        BottomLeft, 
        BottomCenter, 
        BottomRight
    }
}
