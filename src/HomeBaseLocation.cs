/*
 * Lists home-base areas; None is zero, the enum's default value.
 */
namespace BeastBreaker.UI
{
	public enum HomeBaseLocation
	{
		None,
		Hearth,
		DiningRoom,
		Kitchen,
		Workshop,
	}
}
