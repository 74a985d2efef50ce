// Stand-in for the display ad SDK: shows no ads, and prints one line for each call.
using System;

public static class AdController
{
	public const int TYPE_DISPLAY = 1;
	static string section;

	public static void initAdWithSectionId(string sectionId, int type) { section = sectionId; Console.WriteLine("AdController: init section " + sectionId + ", type " + type); }
	public static void loadAd() { Console.WriteLine("AdController: load ad for section " + section); }
}
