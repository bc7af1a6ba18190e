using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
/**
 * An enumeration of the genders available for specifying on an ad request.
 */
public enum Gender
{
    /// <summary>
    /// Gender value that can be set on an ad request; Unknown is the default.
    /// </summary>
    Unknown,
    Male,
    Female
}
}
