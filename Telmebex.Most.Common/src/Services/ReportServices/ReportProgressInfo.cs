namespace Telmebex.Most.Common.Services.ReportServices;

public class ReportProgressInfo
{
    /// <summary>
    /// Values are stored as given; nothing checks the 0 to 100 range.
    /// </summary>
    public ReportProgressInfo(double percentage, string status)
    {
        Percentage = percentage;
        Status = status;
    }

    /// <summary>
    /// From 0 to 100.
    /// </summary>
    public double Percentage { get; }

    public string Status { get; }
}
