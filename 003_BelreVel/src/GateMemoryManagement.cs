/*
 * Names the two memory modes; setConfig sends them as integers, Volatile 0 and Persistent 1.
 */
namespace BelreVel
{
  public enum GateMemoryManagement : int { Volatile, Persistent }
}
