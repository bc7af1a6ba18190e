using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
/**
 * The ad position to draw the ad.
 */ 
public enum AdPosition
{
   /// <summary>
   /// Anchor at which a banner is drawn on screen.
   /// </summary>
   Top,
   Bottom,
   TopLeft,
   TopRight,
   BottomLeft,
   BottomRight
}

}
