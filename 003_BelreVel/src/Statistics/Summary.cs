/*
 * Holds one snapshot of gate statistics in plain public fields: connection, product, namespace and
 * package counts, total memory, per-second rates and a console-mode flag.
 */
namespace BelreVel.Statistics
{
  /// <summary>
  /// Summary of gate statistics.
  /// </summary>
  public struct Summary
  {
    public short ConnectionsIn;
    public short ConnectionsOut;
    public short Products;
    public int Namespaces;
    public long Packages;
    public long TotalMemory;
    public int IncomingPackagesPerSecond;
    public int OutgoingPackagesPerSecond;
    public int ActionsPerSecond;
    public int IncomingHeadsPerSecond;
    public bool ConsoleMode;
  }
}
