/*
 * Declares an empty internal class in the DalvoVel namespace.
 */
namespace DalvoVel
{
    class SSConfiguration
    {
    }
}
