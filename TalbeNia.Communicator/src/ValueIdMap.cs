/*
 * Declares ValueIdMap, an internal class that has no members.
 */
using TalbeNia.Shared;

namespace TalbeNia.Communicator
{
    internal class ValueIdMap
    {
    }
}
