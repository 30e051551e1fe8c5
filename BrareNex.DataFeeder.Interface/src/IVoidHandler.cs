/*
 * Declares VoidHandler, a delegate with no arguments and no result.
 */
namespace BrareNex
{
    public delegate void VoidHandler();
}
