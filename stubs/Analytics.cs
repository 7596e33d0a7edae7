// Stands in for the Google Analytics plugin (GoogleAnalyticsV3, EventHitBuilder): each event is
// recorded in `events` and printed.
using System;
using System.Collections.Generic;

public class GoogleAnalyticsV3
{
    public static GoogleAnalyticsV3 instance = new GoogleAnalyticsV3();

    // "category / action" of each event logged, oldest first.
    public readonly List<string> events = new List<string>();

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        events.Add(eventCategory + " / " + eventAction);
        Console.WriteLine("analytics: " + eventCategory + " / " + eventAction);
    }

    public void LogEvent(EventHitBuilder builder)
    {
        LogEvent(builder.category, builder.action, null, 0);
    }
}

public class EventHitBuilder
{
    internal string category, action;

    public EventHitBuilder SetEventCategory(string eventCategory) { category = eventCategory; return this; }
    public EventHitBuilder SetEventAction(string eventAction) { action = eventAction; return this; }
}
