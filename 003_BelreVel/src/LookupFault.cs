/*
 * Enumerates a lookup result: Success, or a fault named Product, Namespace or Bundle.
 */
namespace BelreVel
{
  public enum LookupFault { Success, Product, Namespace, Bundle }
}
