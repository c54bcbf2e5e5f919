/*
 * Exposes a fixed integer version, currently 1, through a static read-only property.
 */
namespace StreplayFfmpeg;

public static class Bridge
{
	public static int Version => 1;
}
