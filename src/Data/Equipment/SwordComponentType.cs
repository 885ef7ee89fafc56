/*
 * The component slots of a sword, in the order Blade, then Hilt.
 */
namespace BeastBreaker.Data.Equipment
{
	public enum SwordComponentType
	{
		Blade,
		Hilt,
	}
}
