// The Gender enum identifies the supported settings for a user's gender.
namespace GoogleMobileAds.Api
{
    /// The user's gender that can be passed along with an ad request via the AdRequest.Builder.
    public enum Gender
    {
        /// <summary>
        /// Unknown is first, so it is the default value.
        /// </summary>
        Unknown,
        Male,
        Female
    };
}
