/*
 * Gender values an ad request can carry, including an Unknown default.
 */
namespace GoogleMobileAds.Api
{
	public enum Gender
	{
		Unknown,
		Male,
		Female
	}
}
