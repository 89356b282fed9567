/*
 * Declares a class with only an empty parameterless constructor; it holds no fields and does
 * nothing.
 */
namespace BelreVel
{
    class DalsanoIrc
    {
        public DalsanoIrc()
        {
        }
    }
}
