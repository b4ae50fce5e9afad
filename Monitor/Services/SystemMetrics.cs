using System;
using System.IO;
using System.Linq;
using Monitor.Models;

namespace Monitor.Services;

/// <summary>
/// Samples this machine's metrics from /proc (Linux), as fractions from 0 to 1.
/// </summary>
public class SystemMetrics
{
    // Times the CPUs spent idle and in all, the first sample counting from the start of the machine.
    private (long Idle, long Total) lastCpu;

    /// <summary>
    /// The CPU usage since the last sample, or the part of the memory in use.
    /// </summary>
    public double Sample(MetricType type)
    {
        if (type == MetricType.MemoryUsage)
        {
            var memory = File.ReadLines("/proc/meminfo").Select(line => line.Split(':'))
                .ToDictionary(field => field[0], field => double.Parse(field[1].Split(' ', StringSplitOptions.RemoveEmptyEntries)[0]));
            return 1 - memory["MemAvailable"] / memory["MemTotal"];
        }

        var times = File.ReadLines("/proc/stat").First().Split(' ', StringSplitOptions.RemoveEmptyEntries).Skip(1).Select(long.Parse).ToArray();
        var cpu = (Idle: times[3] + times[4], Total: times.Sum());
        var (idle, total) = (cpu.Idle - lastCpu.Idle, cpu.Total - lastCpu.Total);
        lastCpu = cpu;
        return total == 0 ? 0 : 1 - (double)idle / total;
    }
}
