// Stand-in for the AGameUtils analytics plug-in (an analytics service, not rebuilt): prints each call.
using System;

public static class AGameUtils
{
	public static void initAnalytics() { Console.WriteLine("[AGameUtils] initAnalytics"); }
	public static void closeAnalytics() { Console.WriteLine("[AGameUtils] closeAnalytics"); }
}
