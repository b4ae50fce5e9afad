using System.Diagnostics.CodeAnalysis;
using Monitor.Models;
using Monitor.Views.Controls;

namespace Monitor.ViewModels;

/// <summary>
/// View model representing a type of <see cref="Metric"/>.
/// </summary>
/// <param name="Type">Type of the metric.</param>
/// <param name="Title">Title of the metric.</param>
[SuppressMessage("ReSharper", "NotAccessedPositionalProperty.Global")]
public record MetricTypeViewModel(MetricType Type, string Title);
