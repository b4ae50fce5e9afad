namespace Monitor.Models;

public enum MetricType
{
    CpuUsage,
    MemoryUsage,
}

/// <summary>
/// Settings of the metric gauge: which metric of this machine it shows.
/// </summary>
public record SingleMetricModel(MetricType Type);
