using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Telmebex.Most.Common.Services.ReportServices;

/// <summary>
/// The report state shared by every Information page.
/// </summary>
public class ReportStateService : INotifyPropertyChanged
{
    private bool _isReportGenerating;
    private string _reportStatus;
    private double _reportProgress;

    /// <summary>
    /// One shared instance; the private constructor keeps every page bound to the same state.
    /// </summary>
    public static ReportStateService Instance { get; } = new ReportStateService();

    private ReportStateService()
    {
    }

    public bool IsReportGenerating
    {
        get => _isReportGenerating;
        set
        {
            // PropertyChanged is raised on every set, even when the value is unchanged.
            _isReportGenerating = value;
            OnPropertyChanged();
        }
    }

    public string ReportStatus
    {
        get => _reportStatus;
        set
        {
            _reportStatus = value;
            OnPropertyChanged();
        }
    }

    public double ReportProgress
    {
        get => _reportProgress;
        set
        {
            _reportProgress = value;
            OnPropertyChanged();
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    private void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        // CallerMemberName supplies the property name, so the setters pass nothing.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
