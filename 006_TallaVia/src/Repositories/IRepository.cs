/*
 * Generic repository contract: lookup by Guid key, full listing and expression-filtered queries,
 * plus add, remove and update for single entities or ranges.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TallaVia.Repositories
{
    public interface IRepository<TEntity> where TEntity : class
    {
        TEntity Get(Guid id);
        IEnumerable<TEntity> GetAll();
        /// <summary>
        /// Predicates are expression trees, so implementations can translate them into queries.
        /// </summary>
        IEnumerable<TEntity> Find(Expression<Func<TEntity, bool>> predicate);
        TEntity Single(Expression<Func<TEntity, bool>> predicate);

        void Add(TEntity entity);
        void AddRange(IEnumerable<TEntity> entities);
        void Remove(TEntity entity);
        void RemoveRange(IEnumerable<TEntity> entities);
        void Update(TEntity entity);
    }
}
