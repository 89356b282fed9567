/*
 * Thrown when a lookup finds no entity; the message names the type and, when one is given, the id.
 */
using System;

namespace TallaVia.Exceptions
{
    public class EntityNotFoundException : Exception
    {
        public EntityNotFoundException(Type entityType) : base($"No {entityType.Name} found.")
        {
        }

        public EntityNotFoundException(Type entityType, Guid id) : base($"No {entityType.Name} with id {id} found.")
        {
        }
    }
}
