/*
 * Gives a user's gender as Unknown, Male or Female.
 */
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a user's known gender.
    /// </summary>
    public enum Gender
    {
        Unknown,

        Male,

        Female
    }
}
