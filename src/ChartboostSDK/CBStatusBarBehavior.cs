/*
 * Three status bar behaviors with explicit values zero, one and two.
 */
namespace ChartboostSDK
{
	public enum CBStatusBarBehavior
	{
		Ignore = 0,
		RespectButtons = 1,
		Respect = 2
	}
}
