/*
 * Empty abstract base type whose protected constructor lets only subclasses create instances.
 */
namespace quameVik.Device
{
    public abstract class DeviceFunction
    {
        protected DeviceFunction ()
        {
        }
    }
}
