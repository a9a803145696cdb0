// A plain stand-in for the analytics service's event tracker: it keeps the events tracked.
using System.Collections.Generic;

public static class EventTracker
{
	public static readonly List<string> tracked = new List<string>();
	public static void trackEvent(string name) { tracked.Add(name); }
}
