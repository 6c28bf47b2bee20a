/*
 * A callback with no parameters and no return value.
 */
namespace Creatures
{
    public delegate void VoidCallback();
}
