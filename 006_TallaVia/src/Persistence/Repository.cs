using TallaVia.Context;
using TallaVia.Exceptions;
using TallaVia.Repositories;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;

namespace TallaVia.Persistence
{
  /// <summary>
  /// Generic repository providing basic CRUD operations.
  /// </summary>
  /// <typeparam name="TEntity">The type of object that is stored inside the base repository.</typeparam>
  public class Repository<TEntity> : IRepository<TEntity> where TEntity : class
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="Repository{TEntity}"/> class.
    /// </summary>
    /// <param name="context">The datastore to read and store the repository entries from and to.</param>
    [SuppressMessage("Maintainability", "CA1062:Validate arguments of public methods", Justification = "Default constructor")]
    public Repository(SqlLiteContext context)
    {
      Context = context;
    }

    /// <summary>
    /// The datastore to read and store the repository entries from and to.
    /// </summary>
    protected readonly SqlLiteContext Context;

    /// <summary>
    /// Retrieves an entity from the context based on its id.
    /// </summary>
    /// <param name="id">The guid of the entity.</param>
    /// <returns>The entity that satisfies the predicate.</returns>
    public TEntity Get(Guid id)
    {
      // Find looks in entities already tracked by the context before it queries the database, and
      // a missing entity throws instead of returning null.
      var entity = Context.Set<TEntity>().Find(id);
      _ = entity ?? throw new EntityNotFoundException(typeof(TEntity), id);

      return entity;
    }

    /// <summary>
    /// Retrieves all entities from the context.
    /// </summary>
    /// <returns>All entities.</returns>
    public IEnumerable<TEntity> GetAll() => Context.Set<TEntity>().ToList();

    /// <summary>
    /// Retrieves a list in a context based on a predicate function.
    /// </summary>
    /// <param name="predicate">The predicate to search the entity by.</param>
    /// <returns>Enumerable of entities, that satisfy the predicate condition.</returns>
    public IEnumerable<TEntity> Find(Expression<Func<TEntity, bool>> predicate) => Context.Set<TEntity>().Where(predicate);

    /// <summary>
    /// Retrieves an entity from a context based on a predicate function.
    /// </summary>
    /// <param name="predicate">The predicate to search the entity by.</param>
    /// <returns>An entity from the context.</returns>
    public TEntity Single(Expression<Func<TEntity, bool>> predicate)
    {
      // More than one match throws from SingleOrDefault; no match throws EntityNotFoundException.
      var entity = Context.Set<TEntity>().SingleOrDefault(predicate);

      _ = entity ?? throw new EntityNotFoundException(typeof(TEntity));

      return entity;
    }

    /// <summary>
    /// Adds an entity to a context.
    /// </summary>
    /// <param name="entity">The entity to add.</param>
    public void Add(TEntity entity)
    {
      // Add, Remove and Update only change tracking state; nothing reaches the database until
      // SaveChangesAsync runs.
      Context.Set<TEntity>().Add(entity);
    }

    /// <summary>
    /// Adds entities to a context.
    /// </summary>
    /// <param name="entities">The entities to add.</param>
    public void AddRange(IEnumerable<TEntity> entities)
    {
      Context.Set<TEntity>().AddRange(entities);
    }

    /// <summary>
    /// Removes an entity from a context.
    /// </summary>
    /// <param name="entity">The entity to remove.</param>
    public void Remove(TEntity entity)
    {
      Context.Set<TEntity>().Remove(entity);
    }

    /// <summary>
    /// Removes entities from a context.
    /// </summary>
    /// <param name="entities">The entities to remove.</param>
    public void RemoveRange(IEnumerable<TEntity> entities)
    {
      Context.Set<TEntity>().RemoveRange(entities);
    }

    /// <summary>
    /// Updates the entity in the context.
    /// </summary>
    /// <param name="entity">The entity to update.</param>
    public void Update(TEntity entity)
    {
      // Update marks the whole entity as modified, so every column is written on save, not just
      // the changed ones.
      Context.Set<TEntity>().Update(entity);
    }
  }
}
