namespace DraroNex;

/// <summary>
/// A line for the event log and the value captured from it, empty when nothing was captured.
/// </summary>
public record ProgressReport(Line Line, string CapturedData);
