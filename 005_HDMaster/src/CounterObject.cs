/*
 * Wraps one ushort counter in a class, so every holder of the instance shares one value.
 */
namespace HDMaster
{
    class CounterObject
    {
        public ushort Counter;
    }

}
