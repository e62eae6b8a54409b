namespace Toolkit.Common
{
    /// <summary>
    /// Performance data of the trace service (TraceService.Perf).
    /// </summary>
    public class Performance
    {
    }
}
